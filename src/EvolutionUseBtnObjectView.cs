/*
 * Button that swaps between two sprite images on press and release, and forwards each click to
 * click_btn, which takes no arguments.
 */
using UnityEngine;

public class EvolutionUseBtnObjectView : MonoBehaviour 
{
	// Property Area
	
	public delegate void funcDelegate();
	public funcDelegate click_btn;
	
	// Method Area

	private void OnDown()
	{
		this.GetComponent<tk2dSprite> ().SetSprite ("button_02");
	}

	private void OnUp()
	{
		this.GetComponent<tk2dSprite> ().SetSprite ("button_01");
	}

	private void OnClick()
	{
		click_btn();
	}
}
