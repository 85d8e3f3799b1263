/*
 * A tk2d button that swaps between two sprites on press and release and forwards clicks to a
 * callback set by its owner.
 */
using UnityEngine;

public class AdventureHeadMenuBtnObjectView : MonoBehaviour {

	public delegate void funcDelegate();
	public funcDelegate click_btn = null;

	// ãƒœã‚¿ãƒ³ã‚’é›¢ã—ãŸæ™‚
	void OnUp(){
		GetComponent<tk2dSprite>().SetSprite( "menu_button_1" );
	}

	// ãƒœã‚¿ãƒ³ã‚’æŠ¼ã—ãŸæ™‚
	public void OnDown() {
		GetComponent<tk2dSprite>().SetSprite( "menu_button_2" );
	}

	// ãƒœã‚¿ãƒ³ã‚’ã‚¯ãƒªãƒƒã‚¯ã—ãŸæ™‚
	void OnClick() {
		// click_btn starts as null, so the owner must assign it before the first click arrives.
		click_btn();
	}
}
