/*
 * Fills the pet status board on the pet my-page with data for the pet in play: name, level, HP,
 * power, defence, food, next-level experience and attribute badge. All values are read from the
 * PetMainModel, which is found by name on every call.
 */
using System;
using UnityEngine;

// ペットマイページで使用するペットのステータスを管理するクラス
public class PetBlackBordObjectView : MonoBehaviour
{
	// ペットの名前
	public GameObject Name;

	// ペットのLv
	public GameObject Lv;

	// ペットのHP
	public GameObject HP;

	// ペットのPower
	public GameObject Power;

	// ペットのDefence
	public GameObject Defence;

	// ペットのFood
	public GameObject Food;

	// ペットのNextExp
	public GameObject NextExp;

	// ペットの属性
	public GameObject Attribute;
	
	// ペットのステータスを描画する
	public void SetPetStatus()
	{
		// 各パラメータを取得する
		PetMainModel P_Model = GameObject.Find (define.PET_MAIN_OBJECT_NAME).GetComponent<PetMainModel> ();

		// Each field is written and then committed; without Commit the tk2dTextMesh keeps showing
		// the old text.
		Name.GetComponent<tk2dTextMesh> ().text = P_Model.GetPlayPetName ();
		Name.GetComponent<tk2dTextMesh> ().Commit ();
		
		Lv.GetComponent<tk2dTextMesh> ().text = P_Model.GetPlayPetLv ().ToString();
		Lv.GetComponent<tk2dTextMesh> ().Commit ();
		
		HP.GetComponent<tk2dTextMesh> ().text = P_Model.GetPlayPetHP ().ToString();
		HP.GetComponent<tk2dTextMesh> ().Commit ();
		
		Power.GetComponent<tk2dTextMesh> ().text = P_Model.GetPlayPetPower ().ToString();
		Power.GetComponent<tk2dTextMesh> ().Commit ();
		
		Defence.GetComponent<tk2dTextMesh> ().text = P_Model.GetPlayPetDefence ().ToString();
		Defence.GetComponent<tk2dTextMesh> ().Commit ();
		
		Food.GetComponent<tk2dTextMesh> ().text = P_Model.GetPlayPetEatFood ().ToString();
		Food.GetComponent<tk2dTextMesh> ().Commit ();
		
		NextExp.GetComponent<tk2dTextMesh> ().text = P_Model.GetPlayCharaNextEx ().ToString();
		NextExp.GetComponent<tk2dTextMesh> ().Commit ();
		
		// The badge comes from the attribute of the pet's kind, e.g. attribute 2 gives the sprite
		// "attribute_2".
		Attribute.GetComponent<tk2dSprite> ().SetSprite ("attribute_"+P_Model.GetAttribute (P_Model.GetPlayPetKind ()).ToString());
	}
}
