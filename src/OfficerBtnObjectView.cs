/*
 * Button that swaps its tk2dSprite between pressed and idle images and forwards clicks to
 * click_btn; SetNoClick shows a third image but changes only the sprite.
 */
using UnityEngine;

public class OfficerBtnObjectView : MonoBehaviour {

	// Property Area
	
	public delegate void funcDelegate();
	public funcDelegate click_btn;
	
	// Method Area

	public void OnDown()
	{
		this.GetComponent<tk2dSprite> ().SetSprite ("jisseki_button_02");
	}
	
	public void OnUp()
	{
		this.GetComponent<tk2dSprite> ().SetSprite ("jisseki_button");
	}
	
	public void OnClick()
	{
		click_btn();
	}

	public void SetNoClick()
	{
		this.GetComponent<tk2dSprite> ().SetSprite ("jisseki_button_03");
	}
}
