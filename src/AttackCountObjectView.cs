/*
 * Shows a number that slides into place and then removes itself. Setvalue writes the text,
 * SetTransform starts a 0.2-second move, and the move's completion waits one second before
 * destroying the object.
 */
using UnityEngine;
using System.Collections;

public class AttackCountObjectView : MonoBehaviour {
	
	public void Setvalue(int value){
		tk2dTextMesh mesh = GetComponent<tk2dTextMesh>();
		mesh.text = value.ToString();
		mesh.Commit();
	}

	public void SetTransform(Vector3 pos){
		// Spawns 50 units below the given point and then moves 100 further down. For example, y =
		// 0 starts at -50 and ends at -150.
		pos.y = pos.y - 50f;
		transform.position = pos;
		Hashtable table = new Hashtable();
		table.Add("y", transform.position.y - 100f);
		table.Add("time", 0.2f);
		table.Add("oncomplete", "AnimComplete");
		table.Add("oncompletetarget", this.gameObject);

		iTween.MoveTo(this.gameObject, table);
	}

	void AnimComplete(){
		StartCoroutine(DestroyObject());
	}

	IEnumerator DestroyObject(){
		yield return new WaitForSeconds(1f);
		Destroy(this.gameObject);
	}
}
