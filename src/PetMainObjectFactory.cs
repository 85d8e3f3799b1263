/*
 * Loads prefabs from Resources under "PetMain/Prefab/" and instantiates them at the origin with no
 * rotation.
 */
using UnityEngine;

// ペットマイページで使用するオブジェクトを
// 生成するクラス
public class PetMainObjectFactory : MonoBehaviour
{
	// プレハブパス
	private string path = "PetMain/Prefab/";

	// プレイペットフレーム
	public GameObject CreatePlayPetFrameObject()
	{
		// The as-cast yields null if the instantiated object is not a GameObject.
		GameObject prefab = Instantiate (Resources.Load (path + "PlayPetFrame"), Vector3.zero, Quaternion.identity) as GameObject;
		return prefab;
	}
}
