/*
 * Runs a turn-start banner as a four-step chain: background fade, sprite animation, character
 * display, then end. Each step's completion calls AnimationInStartTurnStart with now_anim_no + 1,
 * so the steps advance one at a time in fixed order. The last step hands turn to func and destroys
 * the banner. SetTransformAndCharaObj must run before the chain starts, because DisplayChara and
 * OnClick use chara and the model. A click skips the rest of the chain on any turn except turn 1.
 */
using UnityEngine;
using System.Collections;

public class BattleTurnObjectView : MonoBehaviour {
	
	public delegate void funcDelegate(int turn);
	
	/// <summary>
	/// Step numbers for the chain; the order matters because each step starts the one numbered
	/// after it.
	/// </summary>
	const int DISPLAY_BACK = 1;
	const int DISPLAY_SS = 2;
	const int DISPLAY_CHARA = 3;
	const int DISPLAY_END = 4;
	
	/// <summary>
	/// Value passed back to func when the banner finishes or is clicked away.
	/// </summary>
	public int turn;
	
	//アニメで使用するもの
	public GameObject Back;
	
	public GameObject TurnSS;
	
	public GameObject CharaTransfom;
	
	public funcDelegate func;
	
	private GameObject chara;	
	
	private BattleModel s_model;
	
	private int now_anim_no;
	
	
	//
	// キャラの大きさと表示座標を帰る
	//
	public void SetTransformAndCharaObj( GameObject obj, BattleModel script ) {
		
		s_model = script;
		
		chara = obj;
		// Parenting the character here means Destroy on this object also removes it, and the
		// renderer stays hidden until step 3.
		chara.transform.parent = transform;
		transform.position = new Vector3( 0, 0, -5f );
		chara.renderer.enabled = false;
	}
	

	//
	// アニメーション設定
	// @param play_anim_num:表示したいアニメーション
	//
	public void AnimationInStartTurnStart( int play_anim_num ) {
		
		now_anim_no = play_anim_num;
		
		// Numbers outside 1 to 4 do nothing, and the chain stops there without calling func.
		switch( play_anim_num ) {
			case DISPLAY_BACK:
				DisplayBack();
				break;
			case DISPLAY_SS:
				DisplaySS();
				break;
			case DISPLAY_CHARA:
				DisplayChara();
				break;
			case DISPLAY_END:
				DisplayEnd();
				break;
			default:
				break;
		}
	}
	
	//
	// 背景のアニメーションを表示
	//
	private void DisplayBack() {
		Back.GetComponent<AnimationAlphaIncrease>().Display();
		Back.GetComponent<AnimationAlphaIncrease>().func = new AnimationAlphaIncrease.funcDelegate(PlaySetNextAnimation);
	}
	
	//
	// SSで表示するものの設定
	//
	private void DisplaySS() {
		TurnSS.GetComponent<SsSprite>().Play();
		TurnSS.GetComponent<SsSprite>().AnimationFinished = PlaySetNextAnimationInSSCallBack;
	}
	
	//
	// アニメーション前に表示していたChara
	// この時表示位置もSSの中心になるようにしている
	//
	private void DisplayChara() {
		chara.renderer.enabled = true;
		
		chara.transform.position = CharaTransfom.transform.position;
		chara.transform.localScale = CharaTransfom.transform.localScale;
		
		// Holds the character on screen for 0.2 seconds before moving on to step 4.
		StartCoroutine(AdjustAnimation(0.2f));
	}
	
	//
	// アニメーション調整用、時間調整/終了したと同時に次のアニメを表示する
	//
	private IEnumerator AdjustAnimation( float time ) {
		yield return new WaitForSeconds(time);
		PlaySetNextAnimation();
	}
	
	//
	// 処理終了
	//
	private void DisplayEnd() {
		func(turn);
		Destroy(this.gameObject);
	}
	
	
	//
	// ss終了を拾った場合こちらの処理を実行する
	//
	private void PlaySetNextAnimationInSSCallBack( SsSprite sprite ) {
		// Sprite callback for step 2; the sprite argument is ignored and the chain just advances.
		AnimationInStartTurnStart( now_anim_no + 1 );
	}
	
	//
	// ss以外
	//
	private void PlaySetNextAnimation() {
		AnimationInStartTurnStart( now_anim_no + 1 );
	}

	//
	// タッチイベント
	//
	private void OnClick( ) {
		
		// 再度抑止用、通常は殺される
		if( s_model != null && s_model.GetTurnCount() != 1 ) {
			
			chara.transform.localScale = CharaTransfom.transform.localScale;
			func(turn);
			Destroy(this.gameObject);
		}
	}
}
