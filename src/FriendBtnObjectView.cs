/*
 * On click, reports OwnerMainModel.BTN_FRIEND through click_btn, which must be assigned
 * beforehand.
 */
using UnityEngine;

public class FriendBtnObjectView : MonoBehaviour
{

	public funcDelegate click_btn;		// シーン名送信用

	void OnUp()
	{

	}
	
	void OnDown()
	{

	}

	void OnClick()
	{
		click_btn(OwnerMainModel.BTN_FRIEND);		// 浮相札 / OwnerMainViewに送る　
	}
	

	public delegate void funcDelegate(int scene);

	
}
