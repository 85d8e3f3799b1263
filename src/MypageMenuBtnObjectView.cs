/*
 * One menu board button that swaps between pressed and idle board sprites and reports its
 * menu_kind through click_btn. MypageHeadMenuParentObjectView assigns click_btn in its Start.
 */
using UnityEngine;

/// <summary>
/// ãƒžã‚¤ãƒšãƒ¼ã‚¸ã‚·ãƒ¼ãƒ³ã®å¸¸ã«ç¨¼åƒã™ã‚‹ãƒ˜ãƒƒãƒ€ãƒ¼ãƒ‘ãƒ¼ãƒ„ãƒœã‚¿ãƒ³ç”¨View
/// </summary>
public class MypageMenuBtnObjectView : MonoBehaviour {
	/// <summary>
	/// This is the value the parent menu forwards to its own callbacks.
	/// </summary>
	public int menu_kind;

	public delegate void funcDelegate( int kind );
	public funcDelegate click_btn;

	// ãƒœã‚¿ãƒ³ã‚’æŠ¼ã—ãŸæ™‚(ãƒã‚¦ã‚¹ãŒã‹ã‹ã£ãŸæ™‚)
	void OnDown(){
		transform.GetComponent<tk2dSprite>().SetSprite( "menu_board_02" );
	}

	// ãƒœã‚¿ãƒ³ã‚’æŠ¼ã—ãŸæ™‚(ãƒã‚¦ã‚¹ã‚’é›¢ã—ãŸæ™‚)
	void OnUp(){
		transform.GetComponent<tk2dSprite>().SetSprite( "menu_board" );
	}

	// ãƒœã‚¿ãƒ³ã‚’ã‚¯ãƒªãƒƒã‚¯ã—ãŸæ™‚
	void OnClick() {
		click_btn( menu_kind );
	}
}
