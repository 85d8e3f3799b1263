/*
 * Help button that shows its pressed image on OnDown, restores it on OnUp and forwards clicks to
 * click_btn.
 */
using UnityEngine;

public class GrowthHelpBtnObjectView : MonoBehaviour {

	public delegate void funcDelegate();
	public funcDelegate click_btn;

	public void OnDown()
	{
		this.GetComponent<tk2dSprite> ().SetSprite ("help_02");
	}
	
	public void OnUp()
	{
		this.GetComponent<tk2dSprite> ().SetSprite ("help_01");
	}

	private void OnClick()
	{
		click_btn();
	}

}
