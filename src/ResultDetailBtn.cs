/*
 * Button that calls detail_btn_click when clicked and does nothing on press or release.
 */
using UnityEngine;

public class ResultDetailBtn : MonoBehaviour
{
	public funcDelegate detail_btn_click;

	private void OnDown()
	{
	}

	private void OnUp()
	{
	}

	private void OnClick()
	{
		detail_btn_click ();
	}
	
	// Delegateオブジェクト
	public delegate void funcDelegate();
}
