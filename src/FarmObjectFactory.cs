/*
 * Instantiates farm-screen prefabs from Resources at the world origin with identity rotation, one
 * method per prefab name. Each method joins the shared folder prefix with a fixed name and returns
 * the clone cast to GameObject.
 */
using UnityEngine;

public class FarmObjectFactory : MonoBehaviour {

    //Object内共通で使われるパスを定義
    private string path = "Farm/Prefab/";

	public GameObject CreatePlayPetFrameObject() {

		// Resources.Load returns null when no asset exists at the path, and Instantiate then
		// throws instead of returning an object.
		return Instantiate(Resources.Load(path+"PlayPetFrame"), Vector3.zero, Quaternion.identity) as GameObject;
	}

    public GameObject CreatePetIconObject() {
        
        return Instantiate(Resources.Load(path + "PetIcon"), Vector3.zero, Quaternion.identity) as GameObject;
    }

    public GameObject CreateBlackIconObject() {
        
        return Instantiate(Resources.Load(path + "BlackIcon"), Vector3.zero, Quaternion.identity) as GameObject;
    }

    public GameObject CreateDetailPopUpObject() {
        
        return Instantiate(Resources.Load(path + "DetailPopUp"), Vector3.zero, Quaternion.identity) as GameObject;
    }

    public GameObject CreateReleasePopUpObject() {
        
        return Instantiate(Resources.Load(path + "ReleasePopUp"), Vector3.zero, Quaternion.identity) as GameObject;
    }

    public GameObject CreateOKPopUpObject() {
        
        return Instantiate(Resources.Load(path + "OKPopUp"), Vector3.zero, Quaternion.identity) as GameObject;
    }




}
