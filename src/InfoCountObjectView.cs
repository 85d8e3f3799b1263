/*
 * Shows a count as text on a child mesh and can destroy its own object.
 */
using UnityEngine;

public class InfoCountObjectView : MonoBehaviour {
	public GameObject InfoCount;

	public void SetInfoCount( int count ){
		InfoCount.GetComponent<tk2dTextMesh>().text = count.ToString();
		InfoCount.GetComponent<tk2dTextMesh>().Commit();
	}

	void DestroyObject(){
		// Removes the whole object, not just this component.
		Destroy( gameObject );
	}
}
