/*
 * Popup that shows a name and reports a yes or no choice; both buttons share DeterminationChoice,
 * which passes the bool and this popup's GameObject to click_btn.
 */
using UnityEngine;

public class EvolutionPopUpObjectView : MonoBehaviour 
{
	// Property Area
	
	public GameObject Name;

	public GameObject Yesbtn;
	public GameObject Nobtn;

	public delegate void funcDelegate(bool flg, GameObject obj);
	public funcDelegate click_btn;

	// Method Area

	public void SetContent(string name)
	{
		Name.GetComponent<tk2dTextMesh>().text = name;
		Name.GetComponent<tk2dTextMesh>().Commit();

		Yesbtn.GetComponent<YesNoObjectView>().func = DeterminationChoice;
		Nobtn.GetComponent<YesNoObjectView>().func = DeterminationChoice;
	}
	
	private void DeterminationChoice(bool selection)
	{
		click_btn(selection, this.gameObject);
	}
}
