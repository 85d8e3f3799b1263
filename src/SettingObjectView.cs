/*
 * Settings panel for background music and sound effects. Awake caches the CommonModel from the
 * manager object, and SetSoundInfo shows each switch as on or off from the model. The four on/off
 * handlers set the switch sprite at once and report the choice through click_sound_btn, using
 * CommonModel.SOUND_BGM or SOUND_SE. The back button notifies click_btn and destroys the panel.
 */
using UnityEngine;

public class SettingObjectView : MonoBehaviour {

	public delegate void funcDelegate();
	public funcDelegate click_btn;

	public delegate void funcDelegate2( int kind, bool flg );
	public funcDelegate2 click_sound_btn;

	public GameObject BGMSwitch;
	public GameObject SESwitch;
	public GameObject BackBtn;
	private CommonModel s_model;

	void Awake () {
		// Caching in Awake means SetSoundInfo works even when called right after the panel is
		// instantiated, before Start has run.
		s_model = GameObject.Find( define.MANAGER_OBJECT_NAME ).GetComponent<CommonModel>();
	}

	// sound ã®è¨­å®šæƒ…å ±ã‚’è¨­å®š
	public void SetSoundInfo(){
		if( s_model.GetSoundBgm() ){
			// BGMè¨­å®šã®é­žã‚’ã‚ªãƒ³
			BGMSwitch.GetComponent<tk2dSprite>().SetSprite( "button_on" );
		}else{
			// BGMè¨­å®šã®é­žã‚’ã‚ªãƒ•
			BGMSwitch.GetComponent<tk2dSprite>().SetSprite( "button_off" );
		}

		if( s_model.GetSoundSE() ){
			// SEè¨­å®šã®é­žã‚’ã‚ªãƒ³
			SESwitch.GetComponent<tk2dSprite>().SetSprite( "button_on" );
		}else{
			// SEè¨­å®šã®é­žã‚’ã‚ªãƒ•
			SESwitch.GetComponent<tk2dSprite>().SetSprite( "button_off" );
		}
	}

	// BGMã®ã‚ªãƒ³ã®ã‚¿ãƒƒãƒ—
	void OnBGMOnClick(){
		BGMSwitch.GetComponent<tk2dSprite>().SetSprite( "button_on" );
		// The sprite changes before the callback, so the switch shows the new state whatever the
		// owner does with it.
		click_sound_btn( CommonModel.SOUND_BGM, true );
	}

	// BGMã®ã‚ªãƒ•ã®ã‚¿ãƒƒãƒ—
	void OnBGMOffClick(){
		BGMSwitch.GetComponent<tk2dSprite>().SetSprite( "button_off" );
		click_sound_btn( CommonModel.SOUND_BGM, false );
	}

	// SEã®ã‚ªãƒ³ã®ã‚¿ãƒƒãƒ—
	void OnSEOnClick(){
		SESwitch.GetComponent<tk2dSprite>().SetSprite( "button_on" );
		click_sound_btn( CommonModel.SOUND_SE, true );
	}

	// SEã®ã‚ªãƒ•ã®ã‚¿ãƒƒãƒ—
	void OnSEOffClick(){
		SESwitch.GetComponent<tk2dSprite>().SetSprite( "button_off" );
		click_sound_btn( CommonModel.SOUND_SE, false );
	}

	// æˆ»ã‚‹ãƒœã‚¿ãƒ³ã®ã‚¯ãƒªãƒƒã‚¯
	void OnBackDown(){
		BackBtn.GetComponent<tk2dSprite>().SetSprite( "b_001_1" );
	}

	void OnBackUp(){
		BackBtn.GetComponent<tk2dSprite>().SetSprite( "b_001" );
	}

	void OnBackClick(){
		// click_btn runs first, and Destroy takes effect at the end of the frame.
		click_btn();
		Destroy( gameObject );
	}
}
