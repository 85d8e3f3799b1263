/*
 * Pauses its SsSprite animation while pressed and plays it again on release. On click it reports
 * OwnerMainModel.BTN_CASTLE through click_btn.
 */
using UnityEngine;

public class CastleBtnObjectView : MonoBehaviour {

	public funcDelegate click_btn;		// シーン名送信用

	void OnUp()
	{
		// シーン切り替え演出
		this.GetComponent <SsSprite>().Play();
	}
	
	void OnDown()
	{
		// シーン切り替え演出
		this.GetComponent <SsSprite>().Pause();
	}

	void OnClick()
	{
		click_btn(OwnerMainModel.BTN_CASTLE);		// ガチャ / OwnerMainViewに送る　
	}
	

	public delegate void funcDelegate(int scene);

	
}
