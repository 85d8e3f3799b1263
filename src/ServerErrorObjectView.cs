/*
 * Server error dialog. SetText shows the message, the OK button swaps sprites on press and
 * release, and a click notifies click_btn and then destroys the dialog.
 */
using UnityEngine;

/// <summary>
/// ã‚µãƒ¼ãƒãƒ¼ã‚¨ãƒ©ãƒ¼ã®View
/// </summary>
public class ServerErrorObjectView : MonoBehaviour {

	public delegate void funcDelegate();
	public funcDelegate click_btn;

	public GameObject Text;
	public GameObject OKBtn;

	public void SetText( string text ){
		Text.GetComponent<tk2dTextMesh>().text = text;
		Text.GetComponent<tk2dTextMesh>().Commit();
	}

	// æˆ»ã‚‹ãƒœã‚¿ãƒ³ã®ã‚¯ãƒªãƒƒã‚¯
	public void OnUp() {
		OKBtn.GetComponent<tk2dSprite>().SetSprite( "btn_ok" );
	}
	public void OnDown() {
		OKBtn.GetComponent<tk2dSprite>().SetSprite( "btn_on_ok" );
	}
	public void OnClick() {
		// The callback runs before Destroy, which waits for the end of the frame.
		click_btn();
		Destroy( gameObject );
	}
}
