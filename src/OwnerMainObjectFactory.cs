/*
 * Loads the PlayPetFrame prefab from Resources under OwnerMain/Prefab/, instantiates it at the
 * origin and returns it as a GameObject.
 */
using UnityEngine;

public class OwnerMainObjectFactory : MonoBehaviour 
{

	private string path = "OwnerMain/Prefab/";

	/// <summary>
	/// 親ペット選択中のフレームオブジェクトを作る
	/// </summary>
	/// <returns>The bar object.</returns>
	public GameObject CreatePlayAnimalFrameObject()
	{

		
		var FrameObject = Instantiate(Resources.Load(path + "PlayPetFrame"),Vector3.zero,Quaternion.identity) as GameObject;
		
		return FrameObject;
	}
}
