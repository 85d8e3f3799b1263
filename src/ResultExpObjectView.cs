/*
 * Runs the experience part of the result screen as a chain of numbered stages: show the board,
 * count experience into the meter, finish and store the level, then show the status change.
 * AnimationStart records the stage in now_anim_no and runs it. The board slide and the end stage
 * call PlaySetNextAnimation to start the next number. The counting stage is driven by Update every
 * 0.05 seconds until all gained experience is counted or the pet reaches maximum level. Levels,
 * meter fills and needed experience come from ResultModel; level-ups, the status board and taps
 * are reported through delegates the owner must assign.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ResultExpObjectView : MonoBehaviour
{
	// ボードの表示
	public const int DISPLAY_BORD = 1;
	
	// 経験値獲得アニメーション
	public const int GET_EXP_ANIM = 2;
	
	// 経験値アニメーションの終了処理
	public const int GET_EXP_END = 3;
	
	// レベル＆ステータスの変化描画
	public const int DISPLAY_STATUS = 4;

	/// <summary>
	/// ExpBord holds the counting display; once the pet is at maximum level it is hidden and
	/// LvMaxText is shown instead.
	/// </summary>
	public GameObject ExpBord;

	public GameObject GetExp;

	public GameObject NowLv;

	public GameObject NextNeedExp;

	public GameObject Meter;

	public GameObject LvMaxText;


	// 経験値をメーターに反映するフラグ
	private bool exp_anim = false;
	
	// 現在の経験値
	private int exp_count = 0;
	
	// このシーンで獲得した経験値
	private int get_exp = 0;
	
	// 表示するステータス
	private ResultModel s_model;

	// リザルト画面のパート終了処理
	public funcDelegate exp_get_end;
	
	// ステータスボードを左上に移動させつつ、ステータスを設定する。
	public funcDelegate display_status_bord;

	/// <summary>
	/// Called once for each level gained while counting.
	/// </summary>
	public funcDelegate lv_up;

	/// <summary>
	/// Receives the current stage number and this object when the panel is tapped.
	/// </summary>
	public funcDelegate2 push_skip_btn;

	// 触らないようにして経験値メーターがアニメーションしている間はタッチできないようにする
	public funcTouchDelegate touch_end;

	// SE管理
	private SoundManager s_soundManager;

	// 現在のアニメーション再生番号
	public int now_anim_no = 0;
	
	private void Awake()
	{
		s_model = GameObject.Find (define.RESULT_MAIN_OBJECT_NAME).GetComponent<ResultModel> ();
		s_soundManager = SoundManager.GetInstance ();
	}

	/// <summary>
	/// Counting advances one step per 0.05 seconds, so gaining 40 experience takes about 2 seconds.
	/// </summary>
	private float timer = 0.05f;

	private void Update()
	{
		timer -= Time.deltaTime;
		// Frames in between only decrease the timer.
		if (timer > 0.0f) 
		{
			return;
		}

		timer = 0.05f;

		// 経験値メーター描画のフラグがtrueなら
		if (true == exp_anim) 
		{
			// 経験値メーター描画終了処理
			if (get_exp == exp_count) 
			{
				// フラグを元に戻す
				exp_anim = false;
				
				// 経験値メーターの演出
				SetExpMeter(s_model.GetNextLvUpExpMetervalue(s_model.GetThisSceneExp() + get_exp));
				
				// When everything is counted, the meter is set for the full total and the
				// remaining amount shows 0. Nothing here starts the next stage.
				SetRemainingExpText(0);
			} 

			else 
			{
				s_soundManager.playSE (define.SE_GET_EXP, 0);
				// One point per tick; the level is then recomputed from GetThisSceneExp() plus the
				// points counted so far.
				exp_count ++;

				// 次のLvを獲得する経験値が０を切ったら
				int lv = s_model.GetPLayPetLv (s_model.GetThisSceneExp () + exp_count);

				// 最大Lvなら稼働を止めテキストを切り替える
				if (define.MAX_PET_LV == lv) 
				{
					// Reaching maximum level stops counting early and jumps straight to
					// GET_EXP_END.
					exp_anim = false;

					ExpBord.SetActive(false);

					LvMaxText.SetActive(true);

					// 経験値アニメーションの終了処理
					AnimationStart (GET_EXP_END);
					return;
				}

				// Lvが上がったらLvUpエフェクト
				else
				{
					// テキストを設定する
					if(int.Parse(NowLv.GetComponent<tk2dTextMesh>().text) < lv)
					{
						// 今のシーンでのレベルアップ回数を記録する
						s_model.AddDisplayLvUpCount();

						// レベルアップ
						// ＳＳの描画
						lv_up();

						// 表示しているLvも加算する
						SetLvText(lv);
					}
				}
				
				// 経験値メーターの演出
				SetExpMeter(s_model.GetNextLvUpExpMetervalue(s_model.GetThisSceneExp() + exp_count));
				
				// The gained-experience text counts down, e.g. with get_exp 40 it shows 25 after
				// 15 ticks.
				SetRemainingExpText(get_exp - exp_count);
				
				SetNextNeedExp(s_model.GetPlayPetNeedLvUpExp(lv + 1) - exp_count);
			}
		}
	}
	
	// 経験値のメーターの演出
	private void SetExpMeter(float value)
	{
		// value is the fraction of the meter shown, clipped from the right edge; 0.5 shows half.
		Meter.GetComponent<tk2dClippedSprite> ().clipTopRight = new Vector2 (value, 1);
	}
	
	// 次のレベルアップまでに必要な経験値を描画する
	private void SetRemainingExpText(float value)
	{
		// Takes a float, but the callers pass whole numbers, which print without a decimal point.
		GetExp.GetComponent<tk2dTextMesh> ().text = value.ToString ();
		GetExp.GetComponent<tk2dTextMesh> ().Commit ();
	}
	
	// lvを描画する
	private void SetLvText(int val)
	{
		// Update reads this text back with int.Parse to detect a level-up, so it must always hold
		// a plain integer.
		NowLv.GetComponent<tk2dTextMesh> ().text = val.ToString ();
		NowLv.GetComponent<tk2dTextMesh> ().Commit ();
	}

	// 次に必要な経験値を描画
	private void SetNextNeedExp(int val)
	{
		// ＭＡＱの時に計算するとおかしくなるので回避しておく
		if (define.MAX_PET_LV == s_model.GetPlayPetLv()) 
		{

		} 

		else 
		{
			NextNeedExp.GetComponent<tk2dTextMesh> ().text = val.ToString ();
		}
		
		// At maximum level the text is left unchanged and only committed again.
		NextNeedExp.GetComponent<tk2dTextMesh> ().Commit ();
	}
	
	// 表示するパラメータを代入する
	public void SetValue (GameObject pet)
	{
		// 経験値獲得テキストの描画（経験値獲得テキストを上に退避させる）
		if (define.MAX_PET_LV == s_model.GetPLayPetLv(s_model.GetThisSceneExp () + exp_count)) 
		{
			
		} 

		else 
		{
			ExpBord.SetActive (true);
			LvMaxText.SetActive (false);
			
			// Parks the panel at y -1000; DisplayBord later moves it back to y 0.
			transform.position = new Vector3 (transform.position.x, -1000, transform.position.z);
			
			// Shows the total bonus that the counting stage will count down from.
			GetExp.GetComponent<tk2dTextMesh> ().text = s_model.GetTotalBonus ().ToString ();
			GetExp.GetComponent<tk2dTextMesh> ().Commit ();
			
			SetLvText (s_model.GetThisScreenLv ());
			// Starting values use GetThisSceneExp() with nothing counted yet, asking for the
			// needed experience of the level after the current one.
			SetNextNeedExp (s_model.GetPlayPetNeedLvUpExp (s_model.GetPLayPetLv (s_model.GetThisSceneExp()) + 1));
			Meter.GetComponent<tk2dClippedSprite> ().clipTopRight = new Vector2 (s_model.GetNextLvUpExpMetervalue(s_model.GetThisSceneExp()), 1);
		}

		// The pet is reparented to this panel so it moves with it, and is placed 200 units below
		// and scaled to 0.7.
		pet.transform.parent = gameObject.transform;
		pet.transform.localPosition = new Vector3 (0, -200, 0);
		pet.transform.localScale = new Vector3 (0.7f, 0.7f, 0.7f);
	}
	
	// アニメーションの再生開始
	public void AnimationStart(int play_anim_num)
	{
		// now_anim_no is set before the stage runs, so PlaySetNextAnimation advances from the
		// stage last started. Numbers outside 1 to 4 are only recorded.
		now_anim_no = play_anim_num;
		switch(play_anim_num)
		{
		case DISPLAY_BORD:
			DisplayBord();
			break;
			
		case GET_EXP_ANIM:
			GetExpAnim();
			break;
			
		case GET_EXP_END:
			GetExpEnd();
			break;
			
		case DISPLAY_STATUS:
			StartCoroutine(DisplayStatus());
			break;
		}
	}
	
	// 戦闘終了後の結果表示を行う!
	private void DisplayBord()
	{
		// A pet already at maximum level skips the slide and the counting and goes straight to the
		// end stage.
		if (define.MAX_PET_LV == s_model.GetPLayPetLv(s_model.GetThisSceneExp() + exp_count)) 
		{
			ExpBord.SetActive(false);
			LvMaxText.SetActive(true);
			
			AnimationStart(GET_EXP_END);
		} 

		else 
		{
			// 画面をＹ０に戻す
			Hashtable table = new Hashtable ();
			table.Add ("y", 0);
			table.Add ("time", 0.3f);
			// When the slide to y 0 finishes, iTween calls PlaySetNextAnimation, which starts
			// GET_EXP_ANIM.
			table.Add ("oncomplete", "PlaySetNextAnimation");
			table.Add ("oncompletetarget", gameObject);
			iTween.MoveTo (gameObject, table);
		}
	}
	
	// 経験値獲得アニメーション
	private void GetExpAnim()
	{
		// 表示する経験値の代入
		get_exp = s_model.GetTotalBonus ();

		// 経験値メーター描画のアニメーションチェック用フラグ
		exp_count = 0;
		
		// Setting the flag hands control to Update, which counts from 0 up to get_exp.
		exp_anim = true;
	}
	
	// 経験値アニメーションの終了処理
	private void GetExpEnd()
	{
		// タッチできないようにする
		touch_end (gameObject, false);

		// 経験値を反映させてUpdateを止める
		exp_anim = false;

		// プレイペットのレベルに反映
		s_model.SetPLayPetLv (s_model.GetPlayPetNowExp());

		// Lvの描画
		SetLvText (s_model.GetPlayPetLv ());
		
		// Lvが最大の場合は表示する描画を変える
		if(define.MAX_PET_LV == s_model.GetPlayPetLv())
		{
			// 次に必要な経験値の描画
			SetRemainingExpText(0);
			
			// 今Lvで必要な経験値
			SetNextNeedExp(define.MAX_PET_LV_EXP);
		}
		
		// 通常状態の時のメーターなどの処理
		else
		{
			// メーターの描画
			SetExpMeter(s_model.GetNextLvUpExpMetervalue (s_model.GetPlayPetNowExp()));
			
			// 次に必要な経験値の描画
			SetRemainingExpText(0);
			
			// 今Lvで必要な経験値
			SetNextNeedExp(s_model.GetPlayCharaNextEx());
		}
		// Moves from GET_EXP_END on to DISPLAY_STATUS. GetExpEnd can be reached from Update's
		// maximum-level branch, from DisplayBord or from stage chaining.
		PlaySetNextAnimation ();
	}
	
	// ステータスの変化の描画
	private IEnumerator DisplayStatus()
	{
		// Waits one second before asking the owner to show the status board, then slides ExpBord
		// off to x -1000 over 0.2 seconds.
		yield return new WaitForSeconds (1f);
		display_status_bord ();

		Hashtable table = new Hashtable ();
		table.Add ("x", -1000);
		table.Add ("time", 0.2f);
		iTween.MoveTo (ExpBord, table);
		LvMaxText.SetActive (false);
	}
	
	private void StatusBordAnimComplete()
	{
		// Reports the end of this result part to the owner.
		exp_get_end ();
	}
	
	private void PlaySetNextAnimation()
	{
		AnimationStart (now_anim_no + 1);
	}

	#region イベントハンドラ

	private void OnDown()
	{
	}
	
	private void OnUp()
	{
	}
	
	// スキップボタンを押したことを通知する
	private void OnClick()
	{
		push_skip_btn (now_anim_no, gameObject);
	}

	#endregion
	
	// Delegateオブジェクト
	public delegate void funcDelegate();

	public delegate void funcDelegate2(int no, GameObject obj);

	/// <summary>
	/// Turns touching on or off for an object; GetExpEnd passes false.
	/// </summary>
	public delegate void funcTouchDelegate(GameObject obj, bool flg);
}
