/*
 * Loads the HelpTitle prefab from Resources under Help/Prefab/ and instantiates it at the origin.
 * The as GameObject cast gives null if the asset is not a GameObject.
 */
using UnityEngine;

public class HelpObjectFactory : MonoBehaviour 
{

	private string path = "Help/Prefab/";

	/// <summary>
	/// タイトル水色
	/// </summary>
	/// <returns>The bar object.</returns>
	public GameObject CreateTitleObject()
	{

		
		var TitleObject = Instantiate(Resources.Load(path + "HelpTitle"),Vector3.zero,Quaternion.identity) as GameObject;
		
		return TitleObject;
	}
}
