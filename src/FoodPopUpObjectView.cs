/*
 * Fills a confirmation pop-up for buying food and reports the player's answer. SetContent shows
 * mana and food before and after the purchase, then hands both YesNoObjectView buttons
 * DeterminationChoice with their sprite names, so the buttons do nothing useful until it has run.
 * The answer flag and this GameObject are forwarded to click_btn, which the owner must set before
 * a button is pressed.
 */
using UnityEngine;

//<summary>
//ごはんを買う時のポップアップのViewクラス
//</summary>
public class FoodPopUpObjectView : MonoBehaviour {

	//<summary>
	//使用前のマナ
	//</summary>
	public GameObject BeforeMana;
	//<summary>
	//使用後のマナ
	//</summary>
	public GameObject AfterMana;
	//<summary>
	//使用前のごはん
	//</summary>
	public GameObject BeforeFood;
	//<summary>
	//使用後のごはん
	//</summary>
	public GameObject AfterFood;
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
	public void SetContent(int before_mana,int pay,int before_food,int inc){
		BeforeMana.GetComponent<tk2dTextMesh>().text = before_mana.ToString();
		BeforeMana.GetComponent<tk2dTextMesh>().Commit();
		// Remaining mana is computed here: 50 mana and a pay of 20 show 30, and a pay over the
		// balance shows a negative figure.
		AfterMana.GetComponent<tk2dTextMesh>().text = (before_mana - pay).ToString();
		AfterMana.GetComponent<tk2dTextMesh>().Commit();
		
		BeforeFood.GetComponent<tk2dTextMesh>().text = before_food.ToString();
		BeforeFood.GetComponent<tk2dTextMesh>().Commit();
		// Food increases by inc, so 3 food plus an inc of 5 shows 8.
		AfterFood.GetComponent<tk2dTextMesh>().text = (before_food + inc).ToString();
		AfterFood.GetComponent<tk2dTextMesh>().Commit();
		
		//ポップアップ内のボタンの設定
		SetPopUpBtn ();
	}
	
	//<summary>
	//ポップアップ内のボタンの設定
	//</summary>
	private void SetPopUpBtn(){
		// The yes and no buttons get the same callback and only different sprite names, so the
		// bool coming back from YesNoObjectView is what separates the answers.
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
		// Sending gameObject along tells the receiver which food pop-up this answer came from.
		click_btn(selection,gameObject);
	}
}
