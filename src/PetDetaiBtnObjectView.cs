/*
 * Button that reports PetMainModel.BTN_DETAIL through click_btn when clicked; press and release do
 * nothing.
 */
using System;
using UnityEngine;

public class PetDetaiBtnObjectView : MonoBehaviour
{
	public funcDelegate click_btn;

	#region イベントハンドラ

	private void OnDown()
	{
	}
	
	private void OnUp()
	{
	}

	private void OnClick()
	{
		// ペット詳細画面
		click_btn (PetMainModel.BTN_DETAIL);
	}

	#endregion

	#region Delegate
	
	public delegate void funcDelegate(int scene);
	
	#endregion
}
