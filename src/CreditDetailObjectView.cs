/*
 * Shows one credit entry's title and body text and slides the detail panel in and out horizontally
 * with iTween. SetContentData fills the text, DisplayAnim moves the panel to x = 0, and
 * UndisplayAnim moves it to x = 1000, each over half a second.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// ã‚¯ãƒ¬ã‚¸ãƒƒãƒˆç”»é¢ä¸­ã®è©³ç´°ç”»é¢View
/// </summary>
public class CreditDetailObjectView : MonoBehaviour {
	public GameObject Title;
	public GameObject Content;

	// ãƒ‡ãƒ¼ã‚¿ã®ã‚»ãƒƒãƒˆ
	public void SetContentData( string title, string content ){
		// ã‚¿ã‚¤ãƒˆãƒ«ã‚’ã‚»ãƒƒãƒˆ
		Title.GetComponent<tk2dTextMesh>().text = title;
		// Each text change needs its own Commit before the tk2d mesh shows it.
		Title.GetComponent<tk2dTextMesh>().Commit();

		// å†…å®¹ã‚’ã‚»ãƒƒãƒˆ
		Content.GetComponent<tk2dTextMesh>().text = content;
		Content.GetComponent<tk2dTextMesh>().Commit();
	}

	// è¡¨ç¤ºå‡¦ç†
	public void DisplayAnim(){
		Hashtable data = new Hashtable();
		data.Add("x", 0);
		data.Add("time", 0.5f);
		iTween.MoveTo(gameObject, data );
	}

	// éžè¡¨ç¤ºå‡¦ç†
	public void UndisplayAnim(){
		Hashtable data = new Hashtable();
		data.Add("x", 1000 );
		data.Add("time", 0.5f);
		iTween.MoveTo(gameObject, data );
	}

}
