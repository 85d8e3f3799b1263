// Stand-in for the game's missing TutorialBackBtnObjectView (closes the tutorial text: asks for a text number that has no text).
using UnityEngine;

public class TutorialBackBtnObjectView : MonoBehaviour {
	public delegate void funcDelegate(int text_no);
	public funcDelegate click_btn;

	void OnClick() {
		click_btn(-1);
	}
}
