/*
 * Instantiates castle-screen prefabs loaded by name from Resources under one shared path prefix,
 * each at the world origin with no rotation, and returns them for the caller to parent and place.
 * The methods share only that prefix and can be called in any order.
 */
using UnityEngine;

public class CastleObjectFactory : MonoBehaviour 
{
	/// <summary>
	/// Relative to a Resources folder, e.g. "Castle/Prefab/" + "GetPopUp" loads
	/// "Castle/Prefab/GetPopUp".
	/// </summary>
	private string path = "Castle/Prefab/";

	// 辞典アイコン作成
	public GameObject CreatePetIconObject ()
	{
		// If no prefab has that name, Resources.Load returns null and Instantiate throws; the
		// as-cast only yields null for a non-GameObject asset.
		GameObject obj = Instantiate(Resources.Load(path + "OfficerPetIcon" ),
				Vector3.zero, Quaternion.identity ) as GameObject;
		
		return obj;
	}

	// 仕官詳細ポップアップ
    public GameObject CreateDetailPopUpObject ()
	{
		GameObject obj = Instantiate(Resources.Load(path + "DetailPopUp" ),
				Vector3.zero, Quaternion.identity ) as GameObject;
		
		return obj;
	}

	// わからないアイコン作成
	public GameObject CreateQuestionIconObject ()
	{
		GameObject obj = Instantiate(Resources.Load(path + "QuestionIcon" ),
				Vector3.zero, Quaternion.identity ) as GameObject;
		
		return obj;
	}

	// 完了用生成
	public GameObject CreateCompleteAnimObject ()
	{
		GameObject obj = Instantiate(Resources.Load(path + "CompleteAnim" ),
				Vector3.zero, Quaternion.identity ) as GameObject;
		
		return obj;
	}

	// 完了用生成
	public GameObject CreateCompleteSpriteObject ()
	{
		GameObject obj = Instantiate(Resources.Load(path + "CompleteSprite" ),
				Vector3.zero, Quaternion.identity ) as GameObject;
		
		return obj;
	}
	// 取得用生成
	public GameObject CreateGetPopUpObject ()
	{
		GameObject obj = Instantiate(Resources.Load(path + "GetPopUp" ),
				Vector3.zero, Quaternion.identity ) as GameObject;
		
		return obj;
	}
}
