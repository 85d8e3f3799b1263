/*
 * Places an attack animation by setting its world position and local scale in one call.
 */
using UnityEngine;

public class AttackAnimObjectView : MonoBehaviour {
	
	public void SetAnimTransform(Vector3 pos, Vector3 scale){
		transform.position = pos;
		transform.localScale = scale;
	}
}
