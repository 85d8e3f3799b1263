/*
 * Fills a confirmation pop-up for buying friend points and passes the player's answer back.
 * SetContent writes mana and friend points before and after the purchase, then assigns
 * DeterminationChoice and the sprite names to both YesNoObjectView buttons, which is what makes
 * them report anything. Each answer goes to click_btn with this pop-up's GameObject, and the owner
 * has to set click_btn before the buttons are used.
 */
using UnityEngine;

//<summary>
//フレンドポイントを買う時のポップアップのViewクラス
//</summary>
public class FriendPopUpObjectView : MonoBehaviour {

	//<summary>
	//使用前のマナ
	//</summary>
	public GameObject BeforeMana;
	//<summary>
	//使用後のマナ
	//</summary>
	public GameObject AfterMana;
	//<summary>
	//使用前のフレンドポイント
	//</summary>
	public GameObject BeforeFriend;
	//<summary>
	//使用後のフレンドポイント
	//</summary>
	public GameObject AfterFriend;
	//<summary>
	//はいボタン
	//</summary>
	public GameObject Yesbtn;
	//<summary>
	//いいえボタン
	//</summary>
	public GameObject Nobtn;
	
	//<summary>
	//ボタンに割り当てる関数
	//</summary>
	public delegate void funcDelegate(bool flg,GameObject obj);
	public funcDelegate click_btn = null;
	
	
	//<summary>
	//ポップアップ内の情報をセットする
	//</summary>
	public void SetContent(int before_mana,int pay,int before_friend,int inc){
		BeforeMana.GetComponent<tk2dTextMesh>().text = before_mana.ToString();
		BeforeMana.GetComponent<tk2dTextMesh>().Commit();
		// The mana left is derived here, not passed in: 80 mana and a pay of 10 show 70, and a pay
		// above 80 would show a negative value.
		AfterMana.GetComponent<tk2dTextMesh>().text = (before_mana - pay).ToString();
		AfterMana.GetComponent<tk2dTextMesh>().Commit();
		
		BeforeFriend.GetComponent<tk2dTextMesh>().text = before_friend.ToString();
		BeforeFriend.GetComponent<tk2dTextMesh>().Commit();
		// Friend points are raised by inc, so 12 points and an inc of 3 show 15.
		AfterFriend.GetComponent<tk2dTextMesh>().text = (before_friend + inc).ToString();
		AfterFriend.GetComponent<tk2dTextMesh>().Commit();
		
		//ポップアップ内のボタンの設定
		SetPopUpBtn ();
	}
	
	//<summary>
	//ポップアップ内のボタンの設定
	//</summary>
	private void SetPopUpBtn(){
		// One handler serves both buttons; only the bool that YesNoObjectView passes back says
		// whether yes or no was pressed.
		Yesbtn.GetComponent<YesNoObjectView>().func 			= DeterminationChoice;
		Yesbtn.GetComponent<YesNoObjectView>().on_sprite_name 	= "btn_on_yes";
		Yesbtn.GetComponent<YesNoObjectView>().off_sprite_name 	= "btn_yes";
		
		Nobtn.GetComponent<YesNoObjectView>().func 				= DeterminationChoice;
		Nobtn.GetComponent<YesNoObjectView>().on_sprite_name 	= "btn_on_leave";
		Nobtn.GetComponent<YesNoObjectView>().off_sprite_name 	= "btn_leave";
	}

	//<summary>
	//ボタンに割り当てる関数
	//</summary>
	private void DeterminationChoice (bool selection)
	{
		// The GameObject passed along identifies which friend-point pop-up answered.
		click_btn(selection,gameObject);
	}
}
