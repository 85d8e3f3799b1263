/*
 * Destroys the child arrows by broadcasting DestroyObject through this object's hierarchy.
 */
using UnityEngine;

public class BrachSelectArrowParentObjectView : MonoBehaviour {

	public void DestroyArrowInSendBroadcastMessage() {

		this.BroadcastMessage("DestroyObject", SendMessageOptions.DontRequireReceiver);
	}

}
