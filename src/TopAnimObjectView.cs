/*
 * Plays the title animation from a given frame and calls touch_enable when it ends. Each click
 * calls click_touch, and nothing here holds clicks back before touch_enable fires.
 */
using UnityEngine;

//タイトル画面のアニメーションView
public class TopAnimObjectView : MonoBehaviour {

	public delegate void funcDelegate();
	public funcDelegate touch_enable;
	public funcDelegate click_touch;

	public GameObject TitleAnim;

	//タイトルアニメーションを指定フレームから再生、終了後にタッチ可
	public void AnimationStart(int frame){
		SsSprite ss = TitleAnim.GetComponent<SsSprite>();
		ss.StartFrame = frame;
		ss.AnimationFinished = AnimationComplete;
		ss.Play();
	}

	void AnimationComplete(SsSprite sprite){
		touch_enable();
	}

	//PLAYのタッチ
	public void OnClick(){
		click_touch();
	}
}
