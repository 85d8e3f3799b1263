/*
 * Loads animal-screen prefabs from a shared Resources prefix and instantiates each at the origin
 * with identity rotation. The caller then owns, places and destroys each returned object.
 */
using UnityEngine;

public class AnimalObjectFactory : MonoBehaviour {

	/// <summary>
	/// Every loader appends its prefab name to this prefix.
	/// </summary>
	string path = "Animal/Prefab/";

	public GameObject CreatePlayAnimalFrameObject(){
		GameObject obj = Instantiate(Resources.Load(path+"PlayAnimalFrame"), Vector3.zero, Quaternion.identity) as GameObject;
		return obj;
	}

	public GameObject CreateAnimalIconObject(){
		GameObject obj = Instantiate(Resources.Load(path+"AnimalIcon"), Vector3.zero, Quaternion.identity) as GameObject;
		return obj;
	}
	
	public GameObject CreateBlackIconObject(){
		GameObject obj = Instantiate(Resources.Load(path+"BlackIcon"), Vector3.zero, Quaternion.identity) as GameObject;
		return obj;
	}

	public GameObject CreateDetailPopUpObject(){
		GameObject obj = Instantiate(Resources.Load(path+"DetailPopUp"), Vector3.zero, Quaternion.identity) as GameObject;
		return obj;
	}
}
