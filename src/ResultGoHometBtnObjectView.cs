/*
 * Home button that swaps to its pressed sprite on press and back on release, and calls
 * click_go_home_btn on click.
 */
using UnityEngine;

public class ResultGoHometBtnObjectView : MonoBehaviour 
{
	public funcDelegate click_go_home_btn;
	
	private void OnUp()
	{
		GetComponent<tk2dSprite> ().SetSprite ("result_home");
	}
	
	private void OnDown()
	{
		GetComponent<tk2dSprite> ().SetSprite ("result_on_home");
	}
	
	private void OnClick()
	{
		click_go_home_btn ();
	}
	
	// Delegateオブジェクト
	public delegate void funcDelegate();
}
