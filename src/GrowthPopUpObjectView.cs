/*
 * Yes/no popup with no dynamic text; SetContent only wires both buttons to DeterminationChoice,
 * which forwards the choice and this GameObject to click_btn.
 */
using UnityEngine;

public class GrowthPopUpObjectView : MonoBehaviour {

	// Property Area

	public GameObject Content;
	
	public GameObject Yesbtn;
	public GameObject Nobtn;
	
	public delegate void funcDelegate(bool flg, GameObject obj);
	public funcDelegate click_btn;


	public void SetContent()
	{
		Yesbtn.GetComponent<YesNoObjectView>().func = DeterminationChoice;
		Nobtn.GetComponent<YesNoObjectView>().func = DeterminationChoice;
	}

	private void DeterminationChoice(bool selection)
	{
		click_btn(selection, this.gameObject);
	}

}
