/*
 * Confirmation popup. SetContent writes the pet name into a fixed question text and wires both
 * buttons, giving each its pressed and idle sprite names and the shared DeterminationChoice
 * handler. That handler reports the choice, together with this popup's GameObject, through
 * click_btn.
 */
using UnityEngine;

public class OfficerConfirmPopUpObjectView : MonoBehaviour 
{
	// Property Area

	public GameObject Content;

	public GameObject Yesbtn;
	public GameObject Nobtn;

	public delegate void funcDelegate(bool flg, GameObject obj);
	public funcDelegate click_btn;
	
	// Method Area

	public void SetContent(string name)
	{
		// The "\n" splits the message into two lines below the name.
		string text = name + "を仕官させますか？\n※仕官させたペットはいなくなります";
		Content.GetComponent<tk2dTextMesh>().text = text;
		Content.GetComponent<tk2dTextMesh>().Commit();
		SetPopUpBtn();
	}

	private void SetPopUpBtn()
	{
		Yesbtn.GetComponent<YesNoObjectView> ().func = DeterminationChoice;
		Yesbtn.GetComponent<YesNoObjectView> ().on_sprite_name = "btn_on_yes";
		Yesbtn.GetComponent<YesNoObjectView> ().off_sprite_name = "btn_yes";

		Nobtn.GetComponent<YesNoObjectView> ().func = DeterminationChoice;
		Nobtn.GetComponent<YesNoObjectView> ().on_sprite_name = "btn_on_leave";
		Nobtn.GetComponent<YesNoObjectView> ().off_sprite_name = "btn_leave";
	}

	private void DeterminationChoice(bool selection)
	{
		click_btn(selection, this.gameObject);
	}
}
