/*
 * Fills a friend-request popup with a name and a pet icon. It wires the Yes and No buttons so that
 * either answer is reported through click_btn, together with this popup's GameObject.
 */
using UnityEngine;

public class FriendRequestPopUpObjectView : MonoBehaviour
{
	public GameObject Name;

	public GameObject PetIcon;

	public GameObject Yesbtn;

	public GameObject Nobtn;

	public funcDelegate click_btn;

	public void SetContent(string name, int kind)
	{
		// 名前登録
		Name.GetComponent<tk2dTextMesh> ().text = name;
		// Commit makes the tk2dTextMesh rebuild its mesh; without it the old text stays visible.
		Name.GetComponent<tk2dTextMesh> ().Commit ();

		// kind picks the sprite, e.g. 5 gives "pet_icon_5".
		PetIcon.GetComponent<tk2dSprite> ().SetSprite ("pet_icon_" + kind);

		// ボタンのステータスを表示する
		SetPopUpBtn ();
	}

	#region ボタン

	// ボタンのステータスを表示する
	private void SetPopUpBtn ()
	{
		// Yesボタンの設定
		Yesbtn.GetComponent<YesNoObjectView> ().func = DeterminationChoice;
		// Both buttons share one handler; which bool reaches DeterminationChoice depends on
		// YesNoObjectView, not on this class.
		Yesbtn.GetComponent<YesNoObjectView> ().on_sprite_name = "btn_on_yes";
		Yesbtn.GetComponent<YesNoObjectView> ().off_sprite_name = "btn_yes";

		// Noボタンの設定
		Nobtn.GetComponent<YesNoObjectView> ().func = DeterminationChoice;
		Nobtn.GetComponent<YesNoObjectView> ().on_sprite_name = "btn_on_leave";
		Nobtn.GetComponent<YesNoObjectView> ().off_sprite_name = "btn_leave";
	}

	// 選択した内容を判別する
	// true = Yes, false = No
	private void DeterminationChoice(bool selection)
	{
		// This popup's own GameObject is passed along with the answer.
		click_btn (selection, gameObject);
	}

	#endregion
	
	// Delegateオブジェクト
	public delegate void funcDelegate(bool flg, GameObject obj);
}
