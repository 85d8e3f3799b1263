//登録内容の確認View
using UnityEngine;

public class ConfirmationObjectView : MonoBehaviour {
	public GameObject NameText;
	public GameObject Avater;
	public GameObject Eye;

	public delegate void funcDelegate();
	public funcDelegate click_ok_btn;
	public funcDelegate click_leave_btn;

	public void SetData(string name, int sex, int eye) {
		NameText.GetComponent<tk2dTextMesh>().text = name;
		NameText.GetComponent<tk2dTextMesh>().Commit();
		// Any sex other than OWNER_SEX_MAN uses the "w" sprites. For example, a man with eye 2
		// gets "m1" and "m_eye2".
		string s = define.OWNER_SEX_MAN == sex ? "m" : "w";
		Avater.GetComponent<tk2dSprite>().SetSprite(s + "1");
		Eye.GetComponent<tk2dSprite>().SetSprite(s + "_eye" + eye);
	}

	/// <summary>
	/// click_ok_btn and click_leave_btn must be assigned before these handlers run.
	/// </summary>
	void OnOKClick() { click_ok_btn(); }
	void OnLeaveClick() { click_leave_btn(); }
}
