/*
 * One clickable credit title. SetData shows the title and keeps both the title and the content, so
 * a click can hand them to pushed_btn.
 */
using UnityEngine;

/// <summary>
/// ã‚¯ãƒ¬ã‚¸ãƒƒãƒˆç”»é¢ã®ã‚¿ã‚¤ãƒˆãƒ«View
/// </summary>
public class CreditTitleObjectView : MonoBehaviour {
	public GameObject Title;
	private string credit_title;
	private string credit_content;

	public delegate void funcDelegate( string title, string content  );
	public funcDelegate pushed_btn;

	/// <summary>
	/// Empty press and release handlers, because this title has no pressed sprite.
	/// </summary>
	void OnDown(){
	}

	void OnUp(){
	}

	void OnClick(){
		// Sends the strings stored by SetData, and both are null if SetData has not run yet.
		pushed_btn( credit_title, credit_content );
	}

	// ãƒ‡ãƒ¼ã‚¿ã®è¨­å®š
	public void SetData( string title, string content ){
		// ã‚¿ã‚¤ãƒˆãƒ«ã®è¨­å®š
		Title.GetComponent<tk2dTextMesh>().text = title;
		Title.GetComponent<tk2dTextMesh>().Commit();

		// ã‚»ãƒƒãƒˆãƒ‡ãƒ¼ã‚¿ã®å…¥ã‚Œè¾¼ã¿
		credit_title = title;
		credit_content = content;
	}
}
