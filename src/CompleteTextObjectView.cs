/*
 * Shows a message on a tk2d base and forwards taps to callbacks the owner assigns; both delegates
 * must be set before a click, since they are invoked directly.
 */
using UnityEngine;

public class CompleteTextObjectView : MonoBehaviour 
{
	public GameObject  TextBase;
	public GameObject  Text;

	private SoundManager s_soundManager;

	public delegate void funcDelegate();
	public funcDelegate touch_display;
	public funcDelegate touch_complete_display;

	void Start () 
	{
		s_soundManager = SoundManager.GetInstance();
	}
	
	// 説明文表示
	public void SetText(string text)
	{
		Text.GetComponent<tk2dTextMesh>().text = text;
		// tk2dTextMesh rebuilds its mesh only on Commit, so the new text stays invisible without
		// it.
		Text.GetComponent<tk2dTextMesh>().Commit();
	}

	// クリック
	private void Onclick()
	{
		// クリック音
		s_soundManager.playSE (define.SE_BTN, 0.0f);

		// 起動
		touch_display();
	}

	// おねがい文章に変更
	public void ChangeTextBase()
	{
		TextBase.GetComponent<tk2dSprite>().SetSprite("text_necoco");
	}

	// 説明終了
	public void OnCompleteClick()
	{
		// 消える
		touch_complete_display();
	}
	// クレジット用
	public void OnCompleteClickIncredit()
	{
		// Unlike OnCompleteClick, no callback runs; the object removes itself.
		Destroy(this.gameObject);
	}

}
