/*
 * Shows one help entry's title and body. It slides the panel in to x 0 or out to x 1000 over half
 * a second with iTween.
 */
using UnityEngine;
using System.Collections;

public class HelpDetailObjectView : MonoBehaviour
{
	public GameObject Title;
	public GameObject Content;



	public void SetContentData(string title, string content)
	{
		// Each text is followed by Commit so the mesh is rebuilt with the new string.
		Title.GetComponent<tk2dTextMesh>().text = title;
		Title.GetComponent<tk2dTextMesh>().Commit();
		Content.GetComponent<tk2dTextMesh>().text = content;
		Content.GetComponent<tk2dTextMesh>().Commit();
	}


	public void DisplayAnim()
	{
		Hashtable hash = new Hashtable();
		hash.Add ("x",0);
		hash.Add ("time",0.5f);
		iTween.MoveTo(this.gameObject,hash);
	}

	public void UndisplayAnim()
	{
		Hashtable hash = new Hashtable();
		hash.Add ("x",1000);
		hash.Add ("time",0.5f);
		iTween.MoveTo(this.gameObject,hash);
	}


}
