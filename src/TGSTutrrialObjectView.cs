/*
 * Tutorial overlay that destroys itself on click; press and release do nothing.
 */
using UnityEngine;

public class TGSTutrrialObjectView : MonoBehaviour {

	void OnDown() {}
	
	void OnUp() {}
	
	void OnClick() {
		Destroy(gameObject);
	}
}
