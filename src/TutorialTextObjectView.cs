//チュートリアル・TipsのテキストView（タップで次のテキスト）
using UnityEngine;

public class TutorialTextObjectView : MonoBehaviour {
	public GameObject Text;
	public GameObject BackBtn;

	public delegate void funcDelegate();
	public funcDelegate touch_display;

	public void SetText(string text) {
		Text.GetComponent<tk2dTextMesh>().text = text;
		Text.GetComponent<tk2dTextMesh>().Commit();
	}

	/// <summary>
	/// Every tap calls touch_display unchecked, so assign it before the view can be clicked.
	/// </summary>
	void OnClick() {
		touch_display();
	}
}
