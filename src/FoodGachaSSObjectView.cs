/*
 * Plays a two-stage result animation for a food draw. The navi sprite plays first, and its finish
 * callback adds one to the stored stage number, which starts the result board. When the board
 * finishes, the background music switches and the text prepared by SetText is shown. SetText has
 * to run before the board finishes, because the completion handler reads get_txt at that moment.
 * Taps report the current stage through touch_screen.
 */
using UnityEngine;

public class FoodGachaSSObjectView : MonoBehaviour {

	public const int PLAY_SS_NAVI = 1;
	public const int DISPLAY_DETAIL_BOARD = 2;
	public GameObject NaviSS;
	public GameObject ResultBordSS;

	public GameObject ResultText;

	public string get_txt;
	
	/// <summary>
	/// Holds the last stage passed to AnimationStart. The navi finish callback adds one to it, and
	/// OnClick reports it.
	/// </summary>
	private int now_anim_no;

	public delegate void funcTouchDelegate(GameObject obj, int anim_no);

	public funcTouchDelegate touch_screen;
	
	/**
	 * 各演出ニーモニック呼び出し
	 * @method AnimationStart
	 * @param {int} play_anim_num 1 PlaySSNavi;
	 * @param {int} play_anim_num 2 DisplayDetailBoard;
	 */
	public void AnimationStart(int play_anim_num)
	{
		now_anim_no = play_anim_num;
		
		// Any value other than the two constants is still stored in now_anim_no but starts no
		// animation.
		switch(play_anim_num)
		{
			case PLAY_SS_NAVI:
				PlaySSNavi();
				break;
				
			case DISPLAY_DETAIL_BOARD :
				DisplayDetailBoard();
				break;
				
			default:
				break;
		}
	}

	/**
	 * ナビループアニメーションを再生
	 * 
	 * @method PlaySSNavi
	 */
	private void PlaySSNavi()
	{
		NaviSS.GetComponent<SsSprite>().Play();
		// Assigning replaces any earlier handler. When the navi finishes, stage 1 becomes stage 2,
		// which starts the result board.
		NaviSS.GetComponent<SsSprite>().AnimationFinished = PlaySetNextAnimationInSSCallBack;
	}

	/**
	 * 結果ボードのアニメーションを再生
	 * 
	 * @method DisplayDetailBoard
	 */
	private void DisplayDetailBoard()
	{
		NaviSS.SetActive(false);
		ResultBordSS.SetActive(true);
		ResultBordSS.GetComponent<SsSprite>().Play();
		ResultBordSS.GetComponent<SsSprite>().AnimationFinished = DetailBoardAnimComplete;

	}

	private void DetailBoardAnimComplete(SsSprite sprite)
	{

        SoundManager so_manager = SoundManager.GetInstance();
        so_manager.playBGM(define.BGM_MYPAGE);
                ResultText.SetActive(true);
				ResultText.GetComponent<tk2dTextMesh>().text = get_txt;
                ResultText.GetComponent<tk2dTextMesh>().Commit();
	}



	/**
	 * 次のアニメーションを開始
	 * SSMのアニメーションが再生完了したときのコールバック
	 * 
	 * @method PlaySetNextAnimationInSSCallBack
	 * @param {SsSprite} sprite 再生完了したアニメーションのSsSprite
	 */
	private void PlaySetNextAnimationInSSCallBack(SsSprite sprite)
	{
		// A call from stage 2 would pass 3, which falls into the default case and does nothing.
		AnimationStart( now_anim_no + 1 );
	}

	public void SetText(int food){

		// The value 99 is handled as a separate case that reports the cap increase from define.
		// Any other value, for example 5, is put into the amount message as it stands.
		if(food == 99){
			get_txt = "エサ最大値が" + define.FOOD_GACHA_MAX_FOOD_APP + "上昇した！";
		}else{
			get_txt = "エサを" + food + "もらいました！";

		}

    }

	

	// 自身を下に押された時の挙動を定義
	private void OnDown()
	{
	}
	
	// 自身を離した時の挙動を定義
	private void OnUp()
	{

	}
	
	// 自身を押して離した時の選択ボタンのトリガーや選択時間表示時のトリガは
	private void OnClick()
	{

		// touch_screen must be assigned before the object can be clicked.
		touch_screen(this.gameObject, now_anim_no);

	}

}
