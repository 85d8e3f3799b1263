/*
 * Removes the stamp's whole GameObject when DestroyObject is invoked.
 */
using UnityEngine;

public class StampObjectView : MonoBehaviour {

	void DestroyObject()
	{
		Destroy(gameObject);
	}
}
