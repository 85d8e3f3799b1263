/*
 * Creates objects for the adventure selection screen from prefabs. Each method loads one asset by
 * name from a fixed folder under Resources, instantiates it at the origin with no rotation and
 * returns the new GameObject. The factory keeps no state beyond the folder path, so the methods
 * can be called in any order and as often as needed.
 */
using UnityEngine;

public class SelectAdventureObjectFactory : MonoBehaviour {

	/// <summary>
	/// Every asset name below is appended to this prefix, so "MapIcon" loads
	/// "SelecteAdventure/Prefab/MapIcon"; renaming the folder means changing only this string.
	/// </summary>
	string path = "SelecteAdventure/Prefab/";
	//マップボタン
	public GameObject CreateMapIconObject(){
		// If no asset has this path, Resources.Load returns null and Instantiate throws; the
		// caller positions and parents the returned object itself.
		GameObject buttonObj = Instantiate(Resources.Load(path+"MapIcon"), Vector3.zero, Quaternion.identity) as GameObject;
		return buttonObj;
	}
	
	//スキルフレーム
	public GameObject CreateSelecyedSkillFrameObject(){
		// Loads the "PlayPetFrame" prefab. The method name and the asset name differ, so look up
		// the asset under this name.
		GameObject buttonObj = Instantiate(Resources.Load(path+"PlayPetFrame"), Vector3.zero, Quaternion.identity) as GameObject;
		return buttonObj;
	}
	
	//ステージボタン
	public GameObject CreateStageImgObject(){
		GameObject buttonObj = Instantiate(Resources.Load(path+"StageIcon"), Vector3.zero, Quaternion.identity) as GameObject;
		return buttonObj;
	}
	
	//フレンドマップステージボタン
	public GameObject CreateFriendStageImgObject(){
		GameObject buttonObj = Instantiate(Resources.Load(path+"FriendStageIcon"), Vector3.zero, Quaternion.identity) as GameObject;
		return buttonObj;
	}
		
	//イベントマップステージボタン
	public GameObject CreateEventStageImgObject(){
		GameObject buttonObj = Instantiate(Resources.Load(path+"EventStageIcon"), Vector3.zero, Quaternion.identity) as GameObject;
		return buttonObj;
	}
	
	//確認ポップアップ
	public GameObject CreateConfirmPopupObject(){
		// Each call makes a new confirmation pop-up; earlier ones are not removed here.
		GameObject popupObj = Instantiate(Resources.Load(path+"AdventureConfirmPopUp"), Vector3.zero, Quaternion.identity) as GameObject;
		return popupObj;
	}

	//動物アイコン
	public GameObject CreateGetAnimalIconObject(){
		GameObject iconObj = Instantiate(Resources.Load(path+"GetAnimalIcon"), Vector3.zero, Quaternion.identity) as GameObject;
		return iconObj;
	}
	
	//ペットアイコン
	public GameObject CreateGetPetIconObject(){
		GameObject iconObj = Instantiate(Resources.Load(path+"GetPetIcon"), Vector3.zero, Quaternion.identity) as GameObject;
		return iconObj;
	}
	
	//進化アイテムアイコン
	public GameObject CreateGetEvolutionIconObject(){
		GameObject iconObj = Instantiate(Resources.Load(path+"GetEvolutionIcon"), Vector3.zero, Quaternion.identity) as GameObject;
		return iconObj;
	}
	
	//謎アイテムアイコン
	public GameObject CreateHatenaIconObject(){
		// The method is named for a question-mark icon, and it loads the "QuestionIcon" prefab.
		GameObject iconObj = Instantiate(Resources.Load(path+"QuestionIcon"), Vector3.zero, Quaternion.identity) as GameObject;
		return iconObj;
	}
	
	//ペットしかいない時に表示するエラーポップアップ
	public GameObject CreatePetErrorPopUpObject(){
		// Built for the case noted above, where only pets are present; the check for that case is
		// made by the caller.
		GameObject popupObj = Instantiate(Resources.Load(path+"PetErrorPopUp"), Vector3.zero, Quaternion.identity) as GameObject;
		return popupObj;
	}
	
	//ごはん復活条件を満たしているかどうかのポップアップ
	public GameObject CreateFoodRecoveryPopUpObject(){
		// Like every method here, this creates a new instance on each call.
		GameObject popupObj = Instantiate(Resources.Load(path+"FoodRecoveryPopUp"), Vector3.zero, Quaternion.identity) as GameObject;
		return popupObj;
	}
}
