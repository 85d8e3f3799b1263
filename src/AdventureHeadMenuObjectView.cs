/*
 * Drives an in-adventure header menu. It shows the map title from the shared CommonModel, swaps
 * the retire and close button sprites on press and release, and turns clicks into owner callbacks
 * that receive this menu's GameObject. Start wires the retire-confirmation yes and no buttons to
 * DeterminationChoice and gives each its pressed and idle sprite names, so the confirmation
 * depends on Start having run. The owner must assign all three callbacks before any click and
 * decides what to do with the menu object it is handed.
 */
using UnityEngine;

public class AdventureHeadMenuObjectView : MonoBehaviour {

	public delegate void funcDelegate( GameObject obj);
	public funcDelegate click_retia_btn;
	public funcDelegate click_close_btn;

	public delegate void funcDelegate2( bool flg, GameObject obj );
	public funcDelegate2 click_retia_choice_btn;

	public GameObject MainMenuObject;
	public GameObject RetiaBtn;
	public GameObject CloseBtn;
	public GameObject MapName;
	public GameObject RetiaObject;
	public GameObject RetiaYes;
	public GameObject RetiaNo;

	void Start() {

		// Both confirmation buttons share one handler, and the bool passed back is what tells yes
		// from no.
		RetiaYes.GetComponent<YesNoObjectView>().func = DeterminationChoice;
		RetiaYes.GetComponent<YesNoObjectView>().on_sprite_name = "menu_retire_yes_1";
		RetiaYes.GetComponent<YesNoObjectView>().off_sprite_name = "menu_retire_yes";

		RetiaNo.GetComponent<YesNoObjectView>().func = DeterminationChoice;
		RetiaNo.GetComponent<YesNoObjectView>().on_sprite_name = "menu_retire_no_1";
		RetiaNo.GetComponent<YesNoObjectView>().off_sprite_name = "menu_retire_no";
	}

	// ViewåŸºåº•ã‚¯ãƒ©ã‚¹å†…å®¹ã®è¨­å®š
	public void SetContent(){
		// ãƒ¢ãƒ‡ãƒ«å–å¾—
		CommonModel c_model = GameObject.Find( define.MANAGER_OBJECT_NAME ).GetComponent<CommonModel>();

		// ãƒãƒƒãƒ—é¢å–å¾—
		MapName.GetComponent<tk2dTextMesh>().text = c_model.GetAdventureMapTitle();
		// Commit makes tk2d rebuild the text mesh, and without it the new title would not be
		// drawn.
		MapName.GetComponent<tk2dTextMesh>().Commit();
	}
	// ãƒªã‚¿ã‚¤ã‚¢ãƒœã‚¿ãƒ³ã‚’æŠ¼ã—ãŸæ™‚(ãƒã‚¦ã‚¹ã‚’é›¢ã—ãŸæ™‚)
	void OnRetiaUp(){
		RetiaBtn.GetComponent<tk2dSprite>().SetSprite( "menu_retire" );
	}

	// ãƒªã‚¿ã‚¤ã‚¢ãƒœã‚¿ãƒ³ã‚’æŠ¼ã—ãŸæ™‚(ãƒã‚¦ã‚¹ãŒã‹ã‹ã£ãŸæ™‚)
	void OnRetiaDown(){
		RetiaBtn.GetComponent<tk2dSprite>().SetSprite( "menu_retire_1" );
	}

	// ãƒªã‚¿ã‚¤ã‚¢ãƒœã‚¿ãƒ³ã‚’ã‚¯ãƒªãƒƒã‚¯ã—ãŸæ™‚
	void OnRetiaClick() {
		// Passes this menu's own GameObject so the owner knows which menu raised the click.
		click_retia_btn( gameObject );
	}

	// é–‰ã˜ã‚‹ãƒœã‚¿ãƒ³ã‚’æŠ¼ã—ãŸæ™‚(ãƒã‚¦ã‚¹ã‚’é›¢ã—ãŸæ™‚)
	void OnCloseUp(){
		CloseBtn.GetComponent<tk2dSprite>().SetSprite( "menu_close" );
	}

	// é–‰ã˜ã‚‹ãƒœã‚¿ãƒ³ã‚’æŠ¼ã—ãŸæ™‚(ãƒã‚¦ã‚¹ãŒã‹ã‹ã£ãŸæ™‚)
	void OnCloseDown(){
		CloseBtn.GetComponent<tk2dSprite>().SetSprite( "menu_close_1" );
	}

	// é–‰ã˜ã‚‹ãƒœã‚¿ãƒ³ã‚’ã‚¯ãƒªãƒƒã‚¯ã—ãŸæ™‚
	void OnCloseClick() {
		click_close_btn( gameObject );
	}

	void DeterminationChoice( bool selection ){
		// Relays the yes/no choice to the owner together with this menu object.
		click_retia_choice_btn( selection, gameObject );
	}
}
