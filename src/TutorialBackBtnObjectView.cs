//チュートリアルテキストを閉じるボタンのView
using UnityEngine;

public class TutorialBackBtnObjectView : MonoBehaviour {
	public delegate void funcDelegate(int text_no);
	public funcDelegate click_btn;

	void OnClick() {
		// Sends -1 as the text number; click_btn must be set first.
		click_btn(-1);
	}
}
