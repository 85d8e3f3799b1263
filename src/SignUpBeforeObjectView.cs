//登録前のテキストView（タップで次のテキスト）
using UnityEngine;

public class SignUpBeforeObjectView : MonoBehaviour {
	public GameObject Text;

	public delegate void funcDelegate();
	public funcDelegate touch_display;

	public void SetText(string text) {
		Text.GetComponent<tk2dTextMesh>().text = text;
		Text.GetComponent<tk2dTextMesh>().Commit();
	}

	/// <summary>
	/// Every click calls touch_display with no check, so it must be assigned before the first tap.
	/// </summary>
	void OnClick() {
		touch_display();
	}
}
