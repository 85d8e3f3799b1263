/*
 * Yes/no confirmation popup for one entry identified by a unique id. SetPopUpBtn stores the id and
 * wires both buttons to DeterminationChoice with their sprite names. The choice then reaches
 * click_btn together with this popup and the id.
 */
using UnityEngine;

/// <summary>
/// ã¤ã‹ã¾ãˆã¦ã„ã‚‹çŒçŠ¬ã‚’é€ƒãŒã™éš›ã®ãƒãƒƒãƒ—ã‚¢ãƒƒãƒ—
/// </summary>
public class PetReleasePopUpObjectView : MonoBehaviour {
	public GameObject Yesbtn;
	public GameObject Nobtn;

	public delegate void funcDelegate( bool flg, GameObject obj, int u_id );
	public funcDelegate click_btn;
	private int u_id;

	/// <summary>
	/// Must run before a choice is made, so that the id and the button handlers are in place.
	/// </summary>
	public void SetPopUpBtn( int t_u_id ) {

		u_id = t_u_id;

		Yesbtn.GetComponent<YesNoObjectView>().func = DeterminationChoice;
		Yesbtn.GetComponent<YesNoObjectView>().on_sprite_name = "btn_on_yes";
		Yesbtn.GetComponent<YesNoObjectView>().off_sprite_name = "btn_yes";

		Nobtn.GetComponent<YesNoObjectView>().func = DeterminationChoice;
		Nobtn.GetComponent<YesNoObjectView>().on_sprite_name = "btn_on_leave";
		Nobtn.GetComponent<YesNoObjectView>().off_sprite_name = "btn_leave";
	}

	void DeterminationChoice( bool selection ){
		// Passes the popup object so the owner can tell which popup answered.
		click_btn( selection, gameObject, u_id );
	}
}
