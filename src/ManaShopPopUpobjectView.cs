using UnityEngine;

//<summary>
//マナショップのポップアップViewクラス
//</summary>
public class ManaShopPopUpobjectView : MonoBehaviour {
		
	//<summary>
	//戻るボタン
	//</summary>
	public GameObject BackBtn;

	//<summary>
	//戻る関数
	//</summary>
	public delegate void funcDelegate(GameObject obj);
	
	public funcDelegate click_btn = null;

	//<summary>
	//ボタンのView
	//</summary>
	private void OnDown(){
		// Uses the same leave sprites as the no buttons of the other popups.
		BackBtn.GetComponent<tk2dSprite>().SetSprite("btn_on_leave");
	}
	
	//<summary>
	//ボタンのView
	//</summary>
	private void OnUp(){
		BackBtn.GetComponent<tk2dSprite>().SetSprite("btn_leave");
	}
	
	//<summary>
	//ボタンの挙動
	//</summary>
	private void OnClick(){
		// Passes this popup's GameObject to the handler.
		click_btn(gameObject);
	}
}
