using UnityEngine;
using System.Collections;

public class AttackCountObjectView : MonoBehaviour {
	
	public void Setvalue(int value){
		tk2dTextMesh mesh = GetComponent<tk2dTextMesh>();
		mesh.text = value.ToString();
		mesh.Commit();
	}

	public void SetTransform(Vector3 pos){
		pos.y = pos.y - 50f;
		transform.position = pos;
		Hashtable h11 = new Hashtable();
		h11.Add("y", transform.position.y - 100f);
		h11.Add("time", 0.2f);
		h11.Add("oncomplete", "AnimComplete");
		h11.Add("oncompletetarget", this.gameObject);

		iTween.MoveTo(this.gameObject, h11);
	}

	void AnimComplete(){
		StartCoroutine(DestroyObject());
	}

	IEnumerator DestroyObject(){
		yield return new WaitForSeconds(1f);
		Destroy(this.gameObject);
	}
}
