/*
 * Fills a small status board with the play pet's name, level, HP, power, defence and food
 * consumption. Each time SetPetStatus is called, these values are read from the CommonModel on the
 * manager object.
 */
using UnityEngine;

public class PetMiniBlackBordObjectView : MonoBehaviour {
	public GameObject Name;
	public GameObject Lv;
	public GameObject HP;
	public GameObject Power;
	public GameObject Defence;
	public GameObject Food;

	// çŠ¶æ…‹ã®æ›´æ–°
	public void SetPetStatus(){
		// ãƒ¢ãƒ‡ãƒ«å–å¾—
		CommonModel c_model = GameObject.Find( define.MANAGER_OBJECT_NAME ).GetComponent<CommonModel>();

		Name.GetComponent<tk2dTextMesh>().text = c_model.GetPlayPetName();
		Name.GetComponent<tk2dTextMesh>().Commit();

		// The level gets an "Lv" prefix, so level 12 becomes "Lv12".
		Lv.GetComponent<tk2dTextMesh>().text = "Lv" + c_model.GetPlayPetLv().ToString();
		Lv.GetComponent<tk2dTextMesh>().Commit();

		// Each stat after the level is shown as a fixed label and a colon followed by the number.
		HP.GetComponent<tk2dTextMesh>().text = "げんき:" + c_model.GetPlayPetHP().ToString();
		HP.GetComponent<tk2dTextMesh>().Commit();

		Power.GetComponent<tk2dTextMesh>().text = "ちから:" + c_model.GetPlayPetPower().ToString();
		Power.GetComponent<tk2dTextMesh>().Commit();

		Defence.GetComponent<tk2dTextMesh>().text = "まもり:" + c_model.GetPlayPetDefence().ToString();
		Defence.GetComponent<tk2dTextMesh>().Commit();

		Food.GetComponent<tk2dTextMesh>().text = "たべる:" + c_model.GetPlayPetEatFood().ToString();
		Food.GetComponent<tk2dTextMesh>().Commit();
	}
}
