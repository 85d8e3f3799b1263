/*
 * Plays the gacha sequence as numbered steps 1 to 7. AnimationStart stores the step in now_anim_no
 * and runs its handler, and most handlers hook an SsSprite AnimationFinished or iTween oncomplete
 * callback that calls AnimationStart with now_anim_no + 1. Nothing in this class advances from
 * step 4, which ends in a looping bob, so step 5 needs an outside AnimationStart call. Step 7 ends
 * the chain. GetCharaSet must supply the pet before step 6, and each delegate must be assigned
 * before it is invoked.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// ガチャ演出のアニメーション再生系
/// </summary>
public class GatyaSSObjectView : MonoBehaviour
{
	/// <summary>
	/// These must stay consecutive, because every completion callback picks the next step by adding
	/// 1 to now_anim_no.
	/// </summary>
	public const int DISPLAY_DOOR = 1;			//アニメとしてはドアを落とすだけ
	public const int OPEN_THE_DOOR = 2;			//ドアを開ける演出
	public const int ZOOM_OBJECT = 3;			//取り出す
	public const int DISPLAY_PUSH_BTN = 4;		// さあ、うけとって的なボタン
	public const int DISPLAY_STAR = 5;
	public const int DISPLAY_GET_PET = 6;
	public const int DISPLAY_DETAIL_BOARD = 7;

	public GameObject Anim_1;
	public GameObject Anim_2;
	public GameObject Anim_3;
	public GameObject Anim_4_1;
	public GameObject Anim_4_2;
	public GameObject Anim_5_1;
	public GameObject Anim_5_2;
	public GameObject Anim_6_1;
	public GameObject Anim_6_2;
	public GameObject Anim_7_1;
	public GameObject Anim_7_2;
	public GameObject DetailTxt;
	public GameObject DetailTxt_2;

	public funcDelegate display_door;			// funcDelegateで定義済み
	public funcDelegate display_btn;			// funcDelegateで定義済み
	public funcDelegate btn_enabled;
	public funcDelegate undisplay_btn;

	public funcBtnTouchDelegate btn_touch_scene;
	public funcBtnTouchDelegate btn_touch_end;
	public funcTouchDelegate touch_screen;

	string get_chara_txt = null;
	GameObject GetChara = null;
	/// <summary>
	/// The completion callbacks read this to pick the next step, and OnClick reports it to
	/// touch_screen.
	/// </summary>
	int now_anim_no = 0;			//1回目のアニメは1

	SoundManager s_soundManager = null;

	void Awake()
	{

		s_soundManager = SoundManager.GetInstance();
	}

	public void AnimationStart(int play_anim_num)
	{
		now_anim_no = play_anim_num;

		// A value outside 1 to 7 still overwrites now_anim_no but plays nothing.
		switch (play_anim_num) {
			case DISPLAY_DOOR: 			DisplayDoor();break;
			case OPEN_THE_DOOR:			OpenTheDoor();break;
			case ZOOM_OBJECT:			ZoomObject();break;
			case DISPLAY_PUSH_BTN: 		DisplayPushBtn();break;
			case DISPLAY_STAR:			DisplayStar();break;
			case DISPLAY_GET_PET:		DisplayGetPet();break;
			case DISPLAY_DETAIL_BOARD: 	DisplayDetailBoard();break;
		}
	}

	//ゲート演出
	void DisplayDoor()
	{
		s_soundManager.playSE(define.SE_GACHA_DROP_DOOR,0.0f);
		Anim_1.SetActive(true);
		Anim_1.GetComponent <SsSprite>().Play();
		// Plain assignment replaces any handler already on this sprite. When the drop finishes,
		// DisplayDoorAnimConplete calls display_door and moves on to step 2.
		Anim_1.GetComponent <SsSprite>().AnimationFinished = DisplayDoorAnimConplete;
	}

	void OpenTheDoor()
	{
		s_soundManager.playSE(define.SE_GACHA_OPEN_DOOR,0.0f);
		Anim_1.SetActive(false);
		Anim_2.SetActive(true);
		// Anim_3 becomes active now but only starts playing in step 3.
		Anim_3.SetActive(true);

		Anim_2.GetComponent <SsSprite> ().Play();
		Anim_2.GetComponent <SsSprite>().AnimationFinished = PlaySetNextAnimationInSSCallBack;

	}

	void ZoomObject()
	{
		Anim_2.SetActive(false);
		Anim_3.GetComponent <SsSprite> ().Play();
		Anim_3.GetComponent <SsSprite>().AnimationFinished = PlaySetNextAnimationInSSCallBack;
	}

	void DisplayPushBtn()
	{
		// Passes false before the button shows. Step 5 later reports true through btn_touch_end.
		btn_touch_scene(this.gameObject,false);

		Anim_3.SetActive(false);
		Anim_4_1.SetActive(true);
		Anim_4_2.SetActive(true);
		display_btn();
		Anim_4_2.GetComponent <SsSprite> ().Play();
		Anim_4_2.GetComponent <SsSprite>().AnimationFinished = DisplayTouchAnimComplete;
	}

	void UneabledBtn()
	{

	}

	void DisplayTouchAnimComplete(SsSprite sprite)
	{
		// Moves Anim_4_2 to y 30 at 50 units per second and back forever with pingPong. This is
		// where step 4 ends and waits.
		iTween.MoveTo(Anim_4_2,iTween.Hash("y", 30, "speed", 50f ,"loopType", "pingPong", "easeType","easeOutQuad"));
	}

	void DisplayStar()
	{
		s_soundManager.playSE(define.SE_GACHA_SHAKE,0.0f);
		// Runs btn_enabled and btn_touch_end first, then hides the step 4 objects and calls
		// undisplay_btn before the shake animation starts.
		btn_enabled();
		btn_touch_end(this.gameObject,true);

		Anim_4_1.SetActive(false);
		Anim_4_2.SetActive(false);
		undisplay_btn();

		Anim_5_1.SetActive(true);
		Anim_5_2.SetActive(true);
		Anim_5_2.GetComponent <SsSprite> ().Play();
		Anim_5_2.GetComponent <SsSprite>().AnimationFinished = PlaySetNextAnimationInSSCallBack;
	}

	//ペットが出てくる部分
	void DisplayGetPet()
	{

		Anim_5_1.SetActive(false);
		Anim_5_2.SetActive(false);

		Anim_6_1.SetActive(true);
		Anim_6_2.SetActive(true);
		Anim_6_2.GetComponent <SsSprite> ().Play();
		Anim_6_2.GetComponent <SsSprite>().AnimationFinished = PetGetBackAnimComplete;
	}
	/// <summary>
	/// ガチャから出てきたペットのトランスフォームを
	/// 表示中ペットよりも手前に表示させて拡大表示する準備
	/// </summary>
	public void SetGetPetTransform()
	{
		// Each call lowers z by another 3, e.g. the -1 set in GetCharaSet becomes -4, then -7 on a
		// second call.
		Vector3 tmp = GetChara.transform.transform.localPosition;
		tmp.z = tmp.z - 3.0f;
		GetChara.transform.localPosition = tmp;
		GetChara.renderer.enabled = true;
		GetChara.transform.localScale = new Vector3(0.8f,0.8f,1.0f);
	}


	public void PetGetBackAnimComplete(SsSprite sprite)
	{
		s_soundManager.playSE(define.SE_GACHA_RESULT,0.0f);
		SetGetPetTransform();
		// Scale is zeroed right after SetGetPetTransform set 0.8, so the pet grows from nothing
		// back to 0.8 over 0.2 s.
		GetChara.transform.localScale = Vector3.zero;

		Hashtable args = new Hashtable();
		args.Add("x",0.8f);
		args.Add("y",0.8f);
		args.Add("time",0.2f);
		// iTween finds oncomplete handlers by name on oncompletetarget, so renaming
		// DisplayCharaComplete silently breaks the chain.
		args.Add ("oncomplete","DisplayCharaComplete");
		args.Add("oncompletetarget", gameObject);
		iTween.ScaleTo(GetChara,args);
	}

	/// <summary>
	/// Second beat of a bounce: the pet shrinks to 0.75 over 0.05 s, then
	/// DisplayCharaAnimScaleReduceComplete restores 0.8 and advances to step 7.
	/// </summary>
	void DisplayCharaComplete()
	{
		Hashtable args = new Hashtable();
		args.Add("x",0.75f);
		args.Add("y",0.75f);
		args.Add("time",0.05f);
		args.Add ("oncomplete","DisplayCharaAnimScaleReduceComplete");
		args.Add("oncompletetarget", gameObject);
		iTween.ScaleTo(GetChara,args);
	}
	void DisplayCharaAnimScaleReduceComplete()
	{
		Hashtable args = new Hashtable();
		args.Add("x",0.8f);
		args.Add("y",0.8f);
		args.Add("time",0.05f);
		args.Add ("oncomplete","PlaySetNextAnimation");
		args.Add("oncompletetarget", gameObject);
		iTween.ScaleTo(GetChara,args);
	}

	//ゲットしたキャラの名前と
	public void GetCharaSet(string name , GameObject o_GetChara)
	{
		// The pet is hidden, paused and parented here at local (0,0,-1). Steps 6 and 7 use
		// GetChara, so it is null there if this has not run.
		get_chara_txt = name;
		GetChara = o_GetChara;
		GetChara.renderer.enabled = false;
		GetChara.GetComponent <SsSprite>().Pause();
		GetChara.transform.parent = transform;
		GetChara.transform.localPosition = new Vector3(0,0,-1);

	}

	void DisplayDetailBoard()
	{
		Anim_6_1.SetActive(false);
		Anim_6_2.SetActive(false);
		Anim_7_1.SetActive(true);

		// Resumes the pet's own animation, which GetCharaSet paused.
		GetChara.GetComponent <SsSprite>().Play();
		Anim_7_1.GetComponent <SsSprite> ().Play();
		Anim_7_1.GetComponent <SsSprite>().AnimationFinished = DetailBoardAnimComplete;
	}

	void DetailBoardAnimComplete(SsSprite sprite)
	{
		SoundManager s_soundManager = SoundManager.GetInstance();
		s_soundManager.playBGM(define.BGM_MYPAGE);

		// The name stored by GetCharaSet appears only now, once the board animation has finished.
		DetailTxt.GetComponent<tk2dTextMesh>().text = get_chara_txt;
		DetailTxt.GetComponent<tk2dTextMesh>().Commit();
		DetailTxt.SetActive(true);
		DetailTxt_2.SetActive(true);
		Anim_7_1.SetActive(false);

		Anim_7_2.SetActive(true);
		// No completion handler is set, so the sequence stops here at step 7.
		Anim_7_2.GetComponent <SsSprite> ().Play();
	}

	void DisplayDoorAnimConplete(SsSprite sprite)
	{
		display_door ();
		PlaySetNextAnimation();
	}
	/// <summary>
	/// Parameterless form for iTween's oncomplete message. PlaySetNextAnimationInSSCallBack below
	/// does the same for SsSprite callbacks, which pass the sprite.
	/// </summary>
	void PlaySetNextAnimation()
	{
		AnimationStart(now_anim_no + 1);
	}
	/// <summary>
	/// SSAの終了イベントコールバック用
	/// </summary>
	/// <param name="sprite">Sprite.</param>
	void PlaySetNextAnimationInSSCallBack(SsSprite sprite)
	{
		AnimationStart(now_anim_no + 1);
	}

	/// <summary>
	/// すべてのオブジェクトを非表示にする
	/// </summary>
	public void UnDisplayAllObject()
	{
		// Calls display_door first and undisplay_btn last. It does not reset now_anim_no or
		// GetChara.
		display_door();
		Anim_1.SetActive(false);
		Anim_2.SetActive(false);
		Anim_3.SetActive(false);
		Anim_4_1.SetActive(false);
		Anim_4_2.SetActive(false);
		Anim_5_1.SetActive(false);
		Anim_5_2.SetActive(false);
		Anim_6_1.SetActive(false);
		Anim_6_2.SetActive(false);
		Anim_7_1.SetActive(false);
		Anim_7_2.SetActive(false);
		undisplay_btn();
	}

	void OnDown()
	{

	}
	void OnUp()
	{

	}
	void OnClick()
	{
		// Reports the current step, so the owner can decide what a tap does at each step.
		touch_screen(this.gameObject,now_anim_no);
	}


	public delegate void funcDelegate();
	public delegate void funcBtnTouchDelegate( GameObject obj , bool flg);
	public delegate void funcTouchDelegate(GameObject obj , int anim_no);
}
