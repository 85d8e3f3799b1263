/*
 * Instantiates the AllAnim prefab at the world origin with no rotation and returns the new object.
 * AllAnim must be assigned before the call.
 */
using UnityEngine;

public class GatyaObjectFactory : MonoBehaviour 
{	
	public GameObject AllAnim = null;	//ガチャ演出全部のプレハブ

	/// <summary>
	/// ガチャの全演出オブジェクト
	/// </summary>
	/// <returns>生成したオブジェクトを返す</returns>
	public GameObject CreateGatyaAllAnimObject()
	{
	
		var GatyaAllAnimObject = Instantiate(AllAnim,Vector3.zero,Quaternion.identity) as GameObject;
		
		return GatyaAllAnimObject;
	}


}
