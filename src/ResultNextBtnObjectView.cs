/*
 * Next button that swaps to its pressed sprite on press and back on release, and calls
 * click_next_btn on click.
 */
using UnityEngine;

public class ResultNextBtnObjectView : MonoBehaviour 
{
	public funcDelegate click_next_btn;
	
	private void OnUp()
	{
		GetComponent<tk2dSprite> ().SetSprite ("result_next");
	}
	
	private void OnDown()
	{
		GetComponent<tk2dSprite> ().SetSprite ("result_on_next");
	}
	
	private void OnClick()
	{
		click_next_btn ();
	}
	
	// Delegateオブジェクト
	public delegate void funcDelegate();
}
