/*
 * Instantiates friend-screen prefabs from the "Friend/Prefab/" Resources folder at the origin with
 * identity rotation. Each method returns its clone cast to GameObject.
 */
using UnityEngine;

public class FriendObjectFactory : MonoBehaviour {

	private string path = "Friend/Prefab/";

	public GameObject CreateFriendSeachListObject() {

		return Instantiate(Resources.Load(path+"FriendSeachList"), Vector3.zero, Quaternion.identity) as GameObject;
	}

	public GameObject CreateOKPopUpObject() {

		// Because the prefix differs, this loads Friend/Prefab/OKPopUp, a separate asset from the
		// one FarmObjectFactory loads under the same name.
		return Instantiate(Resources.Load(path+"OKPopUp"), Vector3.zero, Quaternion.identity) as GameObject;
	}

	public GameObject CreateFriendRequestListObject() {

		return Instantiate(Resources.Load(path+"FriendRequestList"), Vector3.zero, Quaternion.identity) as GameObject;
	}

    public GameObject CreateMyFriendListObject() {
        return Instantiate(Resources.Load(path+"FriendList"), Vector3.zero, Quaternion.identity) as GameObject;
    }

    public GameObject CreateFriendReleasePopUpObject() {
        return Instantiate(Resources.Load(path+"ReleasePopup"), Vector3.zero, Quaternion.identity) as GameObject;
    }
}
