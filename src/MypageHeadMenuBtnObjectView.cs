/*
 * Header menu button that swaps sprites on press and release and reports clicks through click_btn.
 */
using UnityEngine;

public class MypageHeadMenuBtnObjectView : MonoBehaviour {
	public delegate void funcDelegate();
	public funcDelegate click_btn;

	// ãƒœã‚¿ãƒ³ã‚’æŠ¼ã—ãŸæ™‚(ãƒã‚¦ã‚¹ãŒã‹ã‹ã£ãŸæ™‚)
	void OnDown(){
		GetComponent<tk2dSprite>().SetSprite( "btn_on_menu" );
	}

	// ãƒœã‚¿ãƒ³ã‚’æŠ¼ã—ãŸæ™‚(ãƒã‚¦ã‚¹ã‚’é›¢ã—ãŸæ™‚)
	void OnUp(){
		GetComponent<tk2dSprite>().SetSprite( "brn_menu" );
	}

	// ãƒœã‚¿ãƒ³ã‚’ã‚¯ãƒªãƒƒã‚¯ã—ãŸæ™‚
	void OnClick() {
		// click_btn must be assigned before the first click, because it is called without a check.
		click_btn();
	}
}
