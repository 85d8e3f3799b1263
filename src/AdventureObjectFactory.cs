/*
 * Spawns adventure-map prefabs on demand. Each public method loads one prefab by name from the
 * Resources folder under a shared path prefix, instantiates it at the world origin with identity
 * rotation, and returns the new GameObject. The factory keeps no state beyond that prefix, so
 * callers own every returned object and must parent, position and destroy it themselves. Only
 * CreateTileParentObject changes the instance after creating it, renaming it after the tile
 * number.
 */
using UnityEngine;

public class AdventureObjectFactory : MonoBehaviour {

	/// <summary>
	/// Folder prefix relative to a Resources directory. Every loader appends its prefab name to it,
	/// so relocating the prefabs means changing only this string.
	/// </summary>
	string path = "Adventure/Prefab/";

	/// <summary>
	/// Returns a new, unparented instance on each call; nothing is pooled here, so repeated calls
	/// create separate objects that each need their own Destroy.
	/// </summary>
	public GameObject CreateTileObject(){
		// Resources.Load returns null when no asset exists at the path, and Instantiate then
		// throws. The 'as' cast yields null only when the loaded asset is not a GameObject.
		GameObject obj = Instantiate(Resources.Load(path+"TilePrefab"), Vector3.zero, Quaternion.identity) as GameObject;
		return obj;
	}
	
	public GameObject CreateTileParentObject(int tile_no){
		// Each call makes a fresh object, so calling this twice with the same number gives two
		// objects that share one name.
		GameObject obj = Instantiate(Resources.Load(path+"TileParentPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
		// The name is the decimal form of tile_no, so the tile number can be read back from the
		// object; for example, 12 becomes "12" and -3 becomes "-3".
		obj.name = tile_no.ToString();
		return obj;
	}

	public GameObject CreateTileEnemyObject(int kind){
		GameObject obj = Instantiate(Resources.Load(path+"Enemy_Blue"), Vector3.zero, Quaternion.identity) as GameObject;
		return obj;
	}

	/// <summary>
	/// The instance starts at world zero with no parent and stays there until the caller moves it.
	/// </summary>
	public GameObject CreateTileLineObject(){
		GameObject obj = Instantiate(Resources.Load(path+"Line"), Vector3.zero, Quaternion.identity) as GameObject;
		return obj;
	}

	public GameObject CreatePetTurnStartObject(){
		GameObject obj = Instantiate(Resources.Load(path+"PetTurnStartLayer"), Vector3.zero, Quaternion.identity) as GameObject;
		return obj;
	}

	public GameObject CreateShakingDiceBtnObject(){
		GameObject obj = Instantiate(Resources.Load(path+"MoveDicePrefab"), Vector3.zero, Quaternion.identity) as GameObject;
		return obj;
	}

	public GameObject CreateDiceMoveBtnObject(){
		GameObject obj = Instantiate(Resources.Load(path+"ChoiceMoveDicePrefab"), Vector3.zero, Quaternion.identity) as GameObject;
		return obj;
	}

	public GameObject CreateDiceBattleBtnObject(){
		GameObject obj = Instantiate(Resources.Load(path+"ChoiceBattleDicePrefab"), Vector3.zero, Quaternion.identity) as GameObject;
		return obj;
	}

	/// <summary>
	/// Loads a prefab separate from the single dice buttons made by the two methods above it.
	/// Showing both means two instances to manage.
	/// </summary>
	public GameObject CreateShakingDiceAllObject(){
		GameObject obj = Instantiate(Resources.Load(path+"DiceLayerPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
		return obj;
	}

	public GameObject CreateDiceEffectObject(){
		GameObject obj = Instantiate(Resources.Load(path+"DIceEffect"), Vector3.zero, Quaternion.identity) as GameObject;
		return obj;
	}

	/// <summary>
	/// The simple and detail result prefabs are independent assets. Each call yields its own
	/// object, so showing both takes two calls and two later destroys.
	/// </summary>
	public GameObject CreateDiceSimpleResult(){
		GameObject obj = Instantiate(Resources.Load(path+"Dice_SimplePrefab"), Vector3.zero, Quaternion.identity) as GameObject;
		return obj;
	}

	public GameObject CreateDiceDetailResult(){
		GameObject obj = Instantiate(Resources.Load(path+"DIce_DetailPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
		return obj;
	}

	public GameObject CreateBrachSelectionArrow(){
		GameObject obj = Instantiate(Resources.Load(path+"ArrowPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
		return obj;
	}

	public GameObject CreateEnemyTurnStartObject(){
		GameObject obj = Instantiate(Resources.Load(path+"EnemyTurnStartLayer"), Vector3.zero, Quaternion.identity) as GameObject;
		return obj;
	}

	public GameObject CreateFromEnemyToPetStartObject(){
		GameObject obj = Instantiate(Resources.Load(path+"ToEnemyFromPetTurnEndPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
		return obj;
	}

	public GameObject CreateBattleStartObject(){
		GameObject obj = Instantiate(Resources.Load(path+"BattleStartAnimPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
		return obj;
	}

	/// <summary>
	/// Each minimap icon comes back at the origin, so the caller has to place it before it shows
	/// anything useful.
	/// </summary>
	public GameObject CreateMiniMapObject(){
		GameObject obj = Instantiate(Resources.Load(path+"MiniMapIconPrefab"), Vector3.zero, Quaternion.identity) as GameObject;
		return obj;
	}

	public GameObject CreateMapSecretObject(){
		GameObject obj = Instantiate(Resources.Load(path+"SecretField"), Vector3.zero, Quaternion.identity) as GameObject;
		return obj;
	}

	public GameObject CreateDisasterObject(){
		GameObject obj = Instantiate(Resources.Load(path+"hell"), Vector3.zero, Quaternion.identity) as GameObject;
		return obj;
	}

	public GameObject CreateEventTileObject(){
		GameObject obj = Instantiate(Resources.Load(path+"Event_normal"), Vector3.zero, Quaternion.identity) as GameObject;
		return obj;
	}

	public GameObject CreateEventStarteObject(){
		GameObject obj = Instantiate(Resources.Load(path+"Event_start"), Vector3.zero, Quaternion.identity) as GameObject;
		return obj;
	}

	public GameObject CreatePopUpObject(){
		GameObject obj = Instantiate(Resources.Load(path+"PopUp"), Vector3.zero, Quaternion.identity) as GameObject;
		return obj;
	}

	public GameObject CreateEnemyMoveObject(){
		GameObject obj = Instantiate(Resources.Load(path+"Enemy_Move"), Vector3.zero, Quaternion.identity) as GameObject;
		return obj;
	}

	/// <summary>
	/// A plain instantiate with no naming or parenting. Callers that need several goals get
	/// independent copies.
	/// </summary>
	public GameObject CreateGoalObject(){
		GameObject obj = Instantiate(Resources.Load(path+"Goal"), Vector3.zero, Quaternion.identity) as GameObject;
		return obj;
	}

	public GameObject CreateGoalReachingAnimObject(){
		GameObject obj = Instantiate(Resources.Load(path+"GoalReachingAnim"), Vector3.zero, Quaternion.identity) as GameObject;
		return obj;
	}

	public GameObject CreateOwnerSkillPopUpObject(){
		GameObject obj = Instantiate(Resources.Load(path+"OwnerSkillPopUp"), Vector3.zero, Quaternion.identity) as GameObject;
		return obj;
	}

	public GameObject CreateReturnBattleLayerObject(){
		GameObject obj = Instantiate(Resources.Load(path+"SceneChangeInAnim"), Vector3.zero, Quaternion.identity) as GameObject;
		return obj;
	}
	
	public GameObject CreateOwnerSkillEffectObject(){
		GameObject obj = Instantiate(Resources.Load(path+"OwnerSkillEffect"), Vector3.zero, Quaternion.identity) as GameObject;
		return obj;
	}
	
	public GameObject CreateBossObject(){
		GameObject obj = Instantiate(Resources.Load(path+"Enemy_Red"), Vector3.zero, Quaternion.identity) as GameObject;
		return obj;
	}
	
	public GameObject CreateHeadMenuObject(){
		GameObject obj = Instantiate(Resources.Load(path+"HeadMenu"), Vector3.zero, Quaternion.identity) as GameObject;
		return obj;
	}
	
	public GameObject CreateRetiaAnimObject(){
		GameObject obj = Instantiate(Resources.Load(path+"RetiaAnim"), Vector3.zero, Quaternion.identity) as GameObject;
		return obj;
	}
	
	public GameObject CreateTurnOverObject(){
		GameObject obj = Instantiate(Resources.Load(path+"TurnOver"), Vector3.zero, Quaternion.identity) as GameObject;
		return obj;
	}
	
	public GameObject CreateSceneChangeOutObject(){
		GameObject obj = Instantiate(Resources.Load(path+"SceneChangeOutAnim"), Vector3.zero, Quaternion.identity) as GameObject;
		return obj;
	}

	/// <summary>
	/// Like the other loaders, this does not check whether the load succeeded; a missing prefab
	/// surfaces as an exception from Instantiate.
	/// </summary>
	public GameObject CreateKOObject(){
		GameObject obj = Instantiate(Resources.Load(path+"Ko"), Vector3.zero, Quaternion.identity) as GameObject;
		return obj;
	}

	public GameObject CreateOneBreakAnimObject(){
		GameObject obj = Instantiate(Resources.Load(path+"OneBreakAnim"), Vector3.zero, Quaternion.identity) as GameObject;
		return obj;
	}
}
