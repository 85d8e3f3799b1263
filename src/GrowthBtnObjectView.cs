/*
 * Grow button that shows a pressed image on OnDown and restores it on OnUp, and forwards clicks to
 * click_btn; SetNoClick changes only the sprite.
 */
using UnityEngine;

public class GrowthBtnObjectView : MonoBehaviour {

	public delegate void funcDelegate();
	public funcDelegate click_btn;

	public void OnDown()
	{
		this.GetComponent<tk2dSprite> ().SetSprite ("grow_button_02");
	}
	
	public void OnUp()
	{
		this.GetComponent<tk2dSprite> ().SetSprite ("grow_button_01");
	}

	private void OnClick()
	{
		click_btn();
	}

	public void SetNoClick()
	{
		this.GetComponent<tk2dSprite> ().SetSprite ("grow_button_03");
	}
	
}
