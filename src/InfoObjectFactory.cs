/*
 * Instantiates prefabs loaded from Resources under Info/Prefab/: the InfoTitle list row and the
 * PresentGetPopUp popup. Each is placed at the origin with no rotation.
 */
using UnityEngine;

public class InfoObjectFactory : MonoBehaviour 
{

	private string path = "Info/Prefab/";

	/// <summary>
	/// タイトル水色
	/// </summary>
	/// <returns>The bar object.</returns>
	public GameObject CreateTitleObject()
	{

		
		var TitleObject = Instantiate(Resources.Load(path + "InfoTitle"),Vector3.zero,Quaternion.identity) as GameObject;
		
		return TitleObject;
	}

	/// <summary>
	/// プレゼント獲得時のポップアップ生成
	/// </summary>
	/// <returns>The bar object.</returns>
	public GameObject CreatePresentGetPopUpObject()
	{
		// Each call loads and creates a separate popup instance.
		var PopUpObject = Instantiate(Resources.Load(path + "PresentGetPopUp"),Vector3.zero,Quaternion.identity) as GameObject;
		return PopUpObject;
	}
}
