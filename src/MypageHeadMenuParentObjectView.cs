/*
 * Header menu holding nine menu buttons plus a close button. Start points each button's click_btn
 * at one of two handlers. ClickMenuBtn forwards the kind to click_btn and destroys the menu, while
 * ClickNoSceneChangeMenuBtn hides MenuBtn, forwards the kind to click_btn_no_scene_change and
 * leaves the menu alive. The close button plays the cancel sound and destroys the menu.
 */
using UnityEngine;

public class MypageHeadMenuParentObjectView : MonoBehaviour {

	public delegate void funcDelegate(int kind);
	public funcDelegate click_btn;
	public funcDelegate click_btn_no_scene_change;

	public GameObject News;
	public GameObject Farm;
	public GameObject Animal;
	public GameObject Shop;
	public GameObject Link;
	public GameObject User;
	public GameObject Help;
	public GameObject Setting;
	public GameObject Credit;
	public GameObject MenuBtn;
	public GameObject CloseBtn;

	// åˆæœŸåŒ–
	void Start() {
		// ãƒ‹ãƒ¥ãƒ¼ã‚¹
		News.GetComponent<MypageMenuBtnObjectView>().click_btn = ClickMenuBtn;
		// ç¸é…µå ´
		Farm.GetComponent<MypageMenuBtnObjectView>().click_btn = ClickMenuBtn;
		// å‹•ç‰©
		Animal.GetComponent<MypageMenuBtnObjectView>().click_btn = ClickMenuBtn;
		// ã‚·ãƒ§ãƒƒãƒ—
		Shop.GetComponent<MypageMenuBtnObjectView>().click_btn = ClickMenuBtn;
		// ãƒªãƒ³ã‚¯
		Link.GetComponent<MypageMenuBtnObjectView>().click_btn = ClickNoSceneChangeMenuBtn;
		// ãƒ¦ãƒ¼ã‚¶ãƒ¼
		User.GetComponent<MypageMenuBtnObjectView>().click_btn = ClickNoSceneChangeMenuBtn;
		// ãƒ˜ãƒ«ãƒ—
		Help.GetComponent<MypageMenuBtnObjectView>().click_btn = ClickMenuBtn;
		// è¨­å®š
		Setting.GetComponent<MypageMenuBtnObjectView>().click_btn = ClickNoSceneChangeMenuBtn;
		// ã‚¯ãƒ¬ã‚¸ãƒƒãƒˆ
		Credit.GetComponent<MypageMenuBtnObjectView>().click_btn = ClickMenuBtn;
	}

	// ãƒœã‚¿ãƒ³ä¸Šã’ãŸæ™‚
	void ClickMenuBtn( int kind ){
		click_btn( kind );
		// Destroy follows the callback, so this object is still usable while click_btn runs.
		Destroy( gameObject );
	}

	void ClickNoSceneChangeMenuBtn( int kind ){
		// MenuBtn is deactivated here, and nothing in this class reactivates it.
		MenuBtn.SetActive( false );
		click_btn_no_scene_change( kind );
	}

	// é–‰ã˜ã‚‹ãƒœã‚¿ãƒ³(ãƒã‚¦ã‚¹ãŒã‹ã‹ã£ãŸæ™‚)
	void OnCloseDown(){
		CloseBtn.GetComponent<tk2dSprite>().SetSprite( "menu_close_ｘ" );
	}

	// é–‰ã˜ã‚‹ãƒœã‚¿ãƒ³(ãƒã‚¦ã‚¹ã‚’é›¢ã—ãŸæ™‚)
	void OnCloseUp(){
		CloseBtn.GetComponent<tk2dSprite>().SetSprite( "batu" );
	}

	// é–‰ã˜ã‚‹ãƒœã‚¿ãƒ³ã‚’ã‚¯ãƒªãƒƒã‚¯
	void OnCloseClick(){
		// ã‚µã‚¦ãƒ³ãƒ‰ãƒžãƒãƒ¼ã‚¸ãƒ£ãƒ¼å‘¼ã³å‡ºã—
		SoundManager sm = SoundManager.GetInstance();
		sm.playSE( define.SE_CANCEL, 0.0f );
		Destroy( gameObject );
	}
}
