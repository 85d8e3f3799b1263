/*
 * Links panel. Each link handler plays the button sound effect and opens an external page with
 * Application.OpenURL. The back button swaps sprites on press and release, and its click plays the
 * cancel sound, notifies click_btn and then destroys the panel.
 */
using UnityEngine;

/// <summary>
/// é–‹ç™ºå…ƒã¨ã®ãƒªãƒ³ã‚¯é›†View
/// </summary>
public class LinkObjectView : MonoBehaviour {

	public delegate void funcDelegate();
	public funcDelegate click_btn;

	public GameObject BackBtn;

	void OnTwitter(){
		// ã‚µã‚¦ãƒ³ãƒ‰ãƒžãƒãƒ¼ã‚¸ãƒ£ãƒ¼å‘¼ã³å‡ºã—
		SoundManager sm = SoundManager.GetInstance();
		sm.playSE( define.SE_BTN, 0.0f );
		// OpenURL passes the address to the platform to open outside the game.
		Application.OpenURL("https://twitter.com/sample_game_studio");
	}

	void OnOfficeial(){
		// ã‚µã‚¦ãƒ³ãƒ‰ãƒžãƒãƒ¼ã‚¸ãƒ£ãƒ¼å‘¼ã³å‡ºã—
		SoundManager sm = SoundManager.GetInstance();
		sm.playSE( define.SE_BTN, 0.0f );
		Application.OpenURL("http://official.example/index.html");
	}

	void OnSocial(){
		// ã‚µã‚¦ãƒ³ãƒ‰ãƒžãƒãƒ¼ã‚¸ãƒ£ãƒ¼å‘¼ã³å‡ºã—
		SoundManager sm = SoundManager.GetInstance();
		sm.playSE( define.SE_BTN, 0.0f );
		Application.OpenURL("http://social.example/views/index.php");
	}

	// æˆ»ã‚‹ãƒœã‚¿ãƒ³ã®ã‚¯ãƒªãƒƒã‚¯
	void OnBackDown() {
		BackBtn.GetComponent<tk2dSprite>().SetSprite( "b_001_1" );
	}

	void OnBackUp() {
		BackBtn.GetComponent<tk2dSprite>().SetSprite( "b_001" );
	}

	void OnBackClick() {
		SoundManager sm = SoundManager.GetInstance();
		sm.playSE( define.SE_CANCEL, 0.0f );
		click_btn();
		// click_btn runs before Destroy, and Destroy waits for the end of the frame, so the
		// callback still sees a live panel.
		Destroy( gameObject );
	}
}
