/*
 * Shows back_02 while pressed and back_01 on release. On click it invokes pushed_btn, which must
 * be assigned.
 */
using UnityEngine;

public class HelpDetailbackBtnObjectView : MonoBehaviour
{

	// 戻るが押された通知用(HelpViewに通知)
	public funcDelegate pushed_btn;

	void OnDown()
	{
		this.GetComponent<tk2dSprite>().SetSprite("back_02");
	}

	void OnUp()
	{
		this.GetComponent<tk2dSprite>().SetSprite("back_01");
	}

	void OnClick()
	{

		pushed_btn();
	}


	public delegate void funcDelegate();
}
