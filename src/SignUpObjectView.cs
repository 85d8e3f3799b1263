//ユーザー登録View（名前入力、性別・目の選択）
using UnityEngine;

public class SignUpObjectView : MonoBehaviour {
	public GameObject NameText;
	public GameObject Avater;
	public GameObject Eye;

	public delegate void funcDelegate(string name);
	public funcDelegate click_btn;
	public delegate void funcIntDelegate(int no);
	public funcIntDelegate click_sex;
	public funcIntDelegate click_eye;

	public void SetAvater(int sex, int eye) {
		// Any sex other than define.OWNER_SEX_MAN picks the w sprites. For example, the man value
		// with eye 2 sets m1 and m_eye2.
		string s = define.OWNER_SEX_MAN == sex ? "m" : "w";
		Avater.GetComponent<tk2dSprite>().SetSprite(s + "1");
		Eye.GetComponent<tk2dSprite>().SetSprite(s + "_eye" + eye);
	}

	/// <summary>
	/// Passes the text shown in NameText, unchecked, to click_btn.
	/// </summary>
	void OnOKClick() { click_btn(NameText.GetComponent<tk2dTextMesh>().text); }
	void OnManClick() { click_sex(define.OWNER_SEX_MAN); }
	void OnWomanClick() { click_sex(define.OWNER_SEX_WOMAN); }
	/// <summary>
	/// Eye numbers 1 to 3 here become the suffix that SetAvater appends.
	/// </summary>
	void OnEye1Click() { click_eye(1); }
	void OnEye2Click() { click_eye(2); }
	void OnEye3Click() { click_eye(3); }
}
