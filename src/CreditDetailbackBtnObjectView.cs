/*
 * Back button for the credit detail panel that swaps between two sprites on press and release and
 * reports clicks through pushed_btn.
 */
using UnityEngine;

/// <summary>
/// ã‚¯ãƒ¬ã‚¸ãƒƒãƒˆç”»é¢ä¸­ã®è©³ç´°ç”»é¢ã®æˆ»ã‚‹ãƒœã‚¿ãƒ³
/// </summary>
public class CreditDetailbackBtnObjectView : MonoBehaviour {
		
	public delegate void funcDelegate();
	public funcDelegate pushed_btn = null;

	// ãƒœã‚¿ãƒ³ã‚’æŠ¼ã—ãŸæ™‚
	void OnDown(){
		GetComponent<tk2dSprite>().SetSprite( "back_02" );
	}
	// ãƒœã‚¿ãƒ³ã‹ã‚‰ãƒžã‚¦ã‚¹ã‚’é›¢ã—ãŸæ™‚
	void OnUp(){
		GetComponent<tk2dSprite>().SetSprite( "back_01" );
	}
	// ãƒœã‚¿ãƒ³ã‚’ã‚¯ãƒªãƒƒã‚¯ã—ãŸæ™‚
	void OnClick() {
		// pushed_btn carries no arguments and starts as null, so the owner must assign it before
		// the first click.
		pushed_btn();
	}
}
