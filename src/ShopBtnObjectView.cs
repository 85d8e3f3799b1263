/*
 * Shop button that plays the long button sound and then calls click_btn on click; press and
 * release do nothing.
 */
using System;
using UnityEngine;

// ショップボタン
public class ShopBtnObjectView : MonoBehaviour
{
	public funcDelegate click_btn;
	
	#region イベントハンドラ

	private void OnUp()
	{
	}
	
	private void OnDown()
	{
	}
	
	private void OnClick()
	{
		SoundManager s_soundManager = SoundManager.GetInstance ();
		s_soundManager.playSE(define.SE_BTN_LONG, 0);

		click_btn ();
	}
	
	#endregion
	
	#region Delegate
	
	public delegate void funcDelegate();
	
	#endregion
}
