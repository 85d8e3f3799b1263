//登録後のテキストとナビの退場View
using UnityEngine;

public class SignUpAfterObjectView : MonoBehaviour {
	public GameObject Text;
	public GameObject UserName;
	public GameObject Navi;

	public delegate void funcDelegate();
	public funcDelegate touch_display;
	public funcDelegate end_anim;
	/// <summary>
	/// PlayNaviWalk sets this and nothing here clears it, so once the walk starts every later click
	/// is ignored.
	/// </summary>
	private bool walking;

	public void SetText(string text) {
		Text.GetComponent<tk2dTextMesh>().text = text;
		// Commit rebuilds the tk2d text mesh; without it the new text would not show.
		Text.GetComponent<tk2dTextMesh>().Commit();
	}

	public void SetUserName(string name) {
		UserName.GetComponent<tk2dTextMesh>().text = name;
		UserName.GetComponent<tk2dTextMesh>().Commit();
	}

	public void PlayNaviWalk() {
		walking = true;
		SsSprite ss = Navi.GetComponent<SsSprite>();
		ss.PlayCount = 1;
		// After one play, WalkComplete calls end_anim, which must already be assigned.
		ss.AnimationFinished = WalkComplete;
		ss.Play();
	}

	void WalkComplete(SsSprite sprite) {
		end_anim();
	}

	void OnClick() {
		if (!walking) touch_display();
	}
}
