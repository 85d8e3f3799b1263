/*
 * Fills the confirmation pop-up shown before a mana gacha and reports the answer. SetContent
 * writes mana before and after, then hands DeterminationChoice and the sprite names to both
 * YesNoObjectView buttons. The chosen flag and this GameObject are then sent to click_btn, which
 * the owner has to assign.
 */
using UnityEngine;

//<summary>
//マナガチャ実行時のポップアップのView
//</summary>
public class PayGatyaPopUpObjectView : MonoBehaviour {
	
	//<summary>
	//消費前のマナ
	//</summary>
	public GameObject BeforeMana;
	//<summary>
	//消費後のマナ
	//</summary>
	public GameObject AfterMana;
	//<summary>
	//はいボタン
	//</summary>
	public GameObject Yesbtn;
	//<summary>
	//いいえボタン
	//</summary>
	public GameObject Nobtn;
	
	//<summary>
	//はいいえボタンを押した時の挙動の割り当て用の関数
	//</summary>
	public delegate void funcDelegate(bool flg,GameObject obj);
	public funcDelegate click_btn = null;

	//<summary>
	//ポップアップの中身の設定
	//</summary>
	public void SetContent(int before_mana,int pay){
		BeforeMana.GetComponent<tk2dTextMesh>().text = before_mana.ToString();
		BeforeMana.GetComponent<tk2dTextMesh>().Commit();
		// Remaining mana is computed here: 300 with a pay of 100 shows 200, and a pay larger than
		// before_mana shows a negative number.
		AfterMana.GetComponent<tk2dTextMesh>().text = (before_mana - pay).ToString();
		AfterMana.GetComponent<tk2dTextMesh>().Commit();
		
		SetPopUpBtn ();
	}
	
	//<summary>
	//ポップアップのボタンを設定
	//</summary>
	private void SetPopUpBtn(){
		// Both buttons point at the same handler, so only the bool they pass back separates yes
		// from no.
		Yesbtn.GetComponent<YesNoObjectView>().func 			= DeterminationChoice;
		Yesbtn.GetComponent<YesNoObjectView>().on_sprite_name 	= "btn_on_yes";
		Yesbtn.GetComponent<YesNoObjectView>().off_sprite_name 	= "btn_yes";
		
		Nobtn.GetComponent<YesNoObjectView>().func 				= DeterminationChoice;
		Nobtn.GetComponent<YesNoObjectView>().on_sprite_name 	= "btn_on_leave";
		Nobtn.GetComponent<YesNoObjectView>().off_sprite_name 	= "btn_leave";
	}

	//<summary>
	//押すボタンを判定
	//</summary>
	private void DeterminationChoice (bool selection)
	{
		// The pop-up's GameObject goes with the answer so the receiver can tell which instance
		// replied.
		click_btn(selection,gameObject);
	}
}
