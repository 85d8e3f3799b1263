/*
 * Drives the result screen after a stage. Init totals the score, writes the play results into the
 * model and saves them, and builds the reward icon rows. It then hands control to view objects
 * through delegates, which those views call back when an animation or button finishes. The flow
 * runs from the simple result animation, through the Next button, the experience bar with level-up
 * effects, the status board with learned skills and the home button, to an optional friend-request
 * popup and a navigator animation, while the Loading scene loads in the background. s_model is
 * shared by nearly every step, and o_Chara and ao are set in one callback and read in a later one,
 * so those callbacks must run in that order.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// リザルト画面のコントローラークラスです。
/// </summary>
public class ResultController: CommonController
{
	/// <summary>
	/// Horizontal spacing in local units between icons in the pet and animal reward rows; evolution
	/// icons use a fixed step of 100 instead.
	/// </summary>
	private const int ICON_SIZE					= 60;
	//レイヤー
	public GameObject ScneChangeLayer;
	public GameObject SimpleResultObejct;
	public GameObject GetPet;
	public GameObject GetEvolution;
	public GameObject GetAnimal;
	public GameObject DetailBtn;
	public GameObject NextBtn;
	public GameObject DetailResultObject;
	public GameObject ResultContent;
	public tk2dSpriteCollectionData pet_col;
	public tk2dSpriteCollectionData owner_col;
	public tk2dSpriteCollectionData evolution_col;
	/// <summary>
	/// Character object fetched when the experience stage opens; GoHomeController destroys it
	/// together with the status board.
	/// </summary>
	private GameObject o_Chara;
	/// <summary>
	/// Async load of the Loading scene started in DisplayNaviSS; SceneChangeInHome reads it, so
	/// that callback must not run before DisplayNaviSS has assigned it.
	/// </summary>
	private AsyncOperation ao;
	private ResultModel s_model;
	private SoundManager s_soundManager;

	/// <summary>
	/// 画面オブジェクトの初期化を行います。
	/// </summary>
	private void Awake()
	{
		// ResultModel is taken from this same GameObject, so that component must sit beside this
		// controller.
		s_model = GetComponent<ResultModel>();
		s_soundManager = SoundManager.GetInstance();
	}

	/// <summary>
	///Startメソッドを終了するまでに呼び出されるメソッドです。
	/// </summary>
	private void Start()
	{
	}


	/// <summary>
	/// シーン固有の初期化処理を行います。
	/// </summary>
	public void Init()
	{
		// SetResultData registers its callbacks on the simple result view, and the three Create
		// methods hand their icon rows to that view, all before DisplayBackGroundAndBord calls the
		// view's Init and starts its first animation.
		s_model.SetScene(define.SCENE_RESULT);
		EasyAnalytics.Instance.sendView( "Scene_Result" );

		//スコア計算
		SetResultData();

		//ゲームクリアのデータを反映させる
		ReflectGameData();
		//Petのキャラクターオブジェクトを作る
		CreateGetCharaData();
		//Evolution体のオブジェクトを作る
		CreateGetEvolutionData();
		//Animalのオブジェクトを作る
		CreateGetAnimalData();
		//ボタン操作不可にする
		UnableBtn();
		//背景・枠演出開始
		DisplayBackGroundAndBord();
		//チュートリアル状態なら後処理
		if(!s_model.GetTutorialClearFlg())
		{
			// Runs only while the tutorial is not cleared and requires the tutorial object to
			// exist in the scene, because the result of Find is dereferenced directly.
			GameObject.Find(define.TUTORIAL_OBJECT_NAME).GetComponent<TutorialMypageController>().Adventure15TutoriaiInit();
		}
	}

	/// <summary>
	/// 背景・枠の演出を開始します。
	/// </summary>
	private void DisplayBackGroundAndBord()
	{
		// The model is given to the view before its Init, and the animation starts at the
		// background-and-frame stage; later stages reach this controller only through the
		// delegates set in SetResultData.
		SimpleResultObejct.GetComponent<SimpleResultObjectView>().SetModelScript(s_model);
		SimpleResultObejct.GetComponent<SimpleResultObjectView>().Init();
		SimpleResultObejct.GetComponent<SimpleResultObjectView>().AnimationStart(SimpleResultObjectView.DISPLAY_BACKGROUND_AND_BORD);
	}

	/// <summary>
	/// スコア・報酬の演出時に使用する項目の処理を登録します。
	/// </summary>
	private void SetResultData()
	{
		// The four bonuses are summed into the total score, e.g. 100 + 50 + 30 + 200 stores 380.
		int turn_mes  = s_model.CalculationTurnBonus();
		int item_mes  = s_model.CalculationGetItemBonus();
		int enemy_mes = s_model.CalculationEnemyBonus();
		int clear_mes = s_model.CalculationClearBonus();
		s_model.SetTotalScore(turn_mes+item_mes+enemy_mes+clear_mes);		//トータルスコアセット

		//各演出・ボタンコントロールにて必要になる処理を代入
		SimpleResultObejct.GetComponent<SimpleResultObjectView>().display_btn	= new SimpleResultObjectView.funcDelegate(EnabledDetailAndNextBTn);
		SimpleResultObejct.GetComponent<SimpleResultObjectView>().skip_btn		= new SimpleResultObjectView.funcDelegate(SkipController);
		SimpleResultObejct.GetComponent<SimpleResultObjectView>().skip_end		= new SimpleResultObjectView.funcDelegate(UnabledSkipBtn);
		SimpleResultObejct.GetComponent<SimpleResultObjectView>().display_end   = new SimpleResultObjectView.funcDelegate(SimpleResultEndAndStartGetExp);
		// Next only starts the fade-out; the experience stage is built in
		// SimpleResultEndAndStartGetExp, which the view reaches through display_end.
		NextBtn.GetComponent<ResultNextBtnObjectView>().click_next_btn			= new ResultNextBtnObjectView.funcDelegate(NextBtnController);
	}

	/// <summary>
	/// 次ボタンコントロールメソッド
	/// </summary>
	private void NextBtnController()
	{
		s_soundManager.playSE(define.SE_BTN, 0.0f);
		// Both buttons are disabled before the fade so that a second tap cannot start another
		// fade-out or open the detail layer.
		UnableBtn();
		SimpleResultObejct.GetComponent<SimpleResultObjectView>().FadeOut();
	}

	/// <summary>
	/// カンタン演出終了時のコントロールメソッド
	/// </summary>
	private void SimpleResultEndAndStartGetExp()
	{
		//カンタン演出オブジェクト削除
		Object.Destroy(SimpleResultObejct);
		//アセットバンドル削除
		Resources.UnloadUnusedAssets();

		//経験値バー演出オブジェクト生成
		GameObject result_exp_object		= GameObject.Find(define.RESULT_MAIN_OBJECT_NAME).GetComponent<ResultObjectFactory>().CreateGetExpObject();
		// Parented to this object with z -1 so that it sits in front of the stage content.
		result_exp_object.transform.parent	= transform;
		result_exp_object.transform.transform.localPosition = new Vector3(0, 0, -1.0f);
		result_exp_object.name				= "GetExp";

		//ゲームプレイのPetIDからキャラクターobject取得
		int kind = s_model.GetPetKindByUniqueID(s_model.GetPlayPetUniqueID());
		// The pet that was played is looked up by its unique ID to get its kind, and the factory
		// returns the matching character object, which is then moved onto the FirstUI layer with
		// all of its children.
		o_Chara  = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory>().GetCharaObject(kind);		//キャラクターobject

		//生成キャラクター全体のレイヤーを変更
		ChangeLayersRecursively(o_Chara.transform, "FirstUI");

		//各演出・ボタンコントローラメソッド
		result_exp_object.GetComponent<ResultExpObjectView>().SetValue(o_Chara);
		// The experience view calls back for skip, touch toggling via SetClickWork, end of the
		// experience gain, opening the status board, and each level-up effect.
		result_exp_object.GetComponent<ResultExpObjectView>().push_skip_btn		= new ResultExpObjectView.funcDelegate2(GetExpSkip);
		result_exp_object.GetComponent<ResultExpObjectView>().touch_end			= new ResultExpObjectView.funcTouchDelegate(SetClickWork);
		result_exp_object.GetComponent<ResultExpObjectView>().exp_get_end		= new ResultExpObjectView.funcDelegate(UndisplauExpGetLayer);
		result_exp_object.GetComponent<ResultExpObjectView>().display_status_bord= new ResultExpObjectView.funcDelegate(DisplayStatusBord);
		result_exp_object.GetComponent<ResultExpObjectView>().lv_up				= new ResultExpObjectView.funcDelegate(DisplayLvUpAnim);

		//経験値バー演出開始
		result_exp_object.GetComponent<ResultExpObjectView>().AnimationStart(ResultExpObjectView.DISPLAY_BORD);
	}

	/// <summary>
	/// レベルアップアニメーション演出のメソッド
	/// </summary>
	private void DisplayLvUpAnim()
	{
		// Reached both from the view's lv_up callback and from GetExpSkip; each call creates a new
		// label and effect object.
		s_soundManager.playSE(define.SE_LVUP, 0.0f);
		GameObject lv_up_object			   = GameObject.Find(define.RESULT_MAIN_OBJECT_NAME).GetComponent<ResultObjectFactory>().CreateLvUpObject();
		lv_up_object.transform.transform.localPosition = new Vector3(0, -30, -2.0f);

        GameObject lv_up_effect_object     = GameObject.Find(define.RESULT_MAIN_OBJECT_NAME).GetComponent<ResultObjectFactory>().CreateLvUpEffectObject();
        // The effect sits at a large positive z while the label sits at -2, so their depths differ
        // by design.
        lv_up_effect_object.transform.transform.localPosition = new Vector3(0, -19, 189.8f);   // 奥行き位置を調整
	}

	/// <summary>
	/// Petのゲット情報にてオブジェクトを生成
	/// </summary>
	private void CreateGetCharaData()
	{
		// Icons are laid out left to right at ICON_SIZE steps, so the third pet (taget 2) lands at
		// x 120; an empty list creates nothing and passes a count of 0.
		List<int> get_petlist = s_model.GetCharaList();		//Pet取得リストデータを取得
		int taget = 0;
		//リストIDだけループ回す
		foreach(int kind in get_petlist)
		{
			//キャラクター生成
			GameObject get_pet				   = GameObject.Find(define.RESULT_MAIN_OBJECT_NAME).GetComponent<ResultObjectFactory>().CreatePetIconObject();
			get_pet.GetComponent<ResultGetItemIconObjectView>().SetItemIcon(pet_col, kind);
			get_pet.transform.parent		   = GetPet.transform;
			get_pet.transform.localPosition    = new Vector3(ICON_SIZE*taget, 0, 0);
			++taget;
		}
		SimpleResultObejct.GetComponent<SimpleResultObjectView>().SetGetPetObject(GetPet, get_petlist.Count);
	}

	/// <summary>
	/// Evolution体のゲット情報にてオブジェクトを生成
	/// </summary>
	private void CreateGetEvolutionData()
	{
		List<int> get_evolutionlist = s_model.GetEvolutionList();		
		int taget = 0;
		//リストIDだけループ回す
		foreach(int kind in get_evolutionlist)
		{
			//キャラクター生成
			GameObject get_evolution				  = GameObject.Find(define.RESULT_MAIN_OBJECT_NAME).GetComponent<ResultObjectFactory>().CreatePetIconObject();
			get_evolution.GetComponent<ResultGetItemIconObjectView>().SetItemIcon(evolution_col, kind);
			get_evolution.transform.parent						      = GetEvolution.transform;
			// The step here is 100, so the third evolution icon lands at x 200.
			get_evolution.transform.localPosition                     = new Vector3(100*taget, 0, 0);
			++taget;
		}
		//調整用
		SimpleResultObejct.GetComponent<SimpleResultObjectView>().SetGetEvolutionObject(GetEvolution, get_evolutionlist.Count);
	}

	/// <summary>
	/// Animalのゲットデータにてオブジェクトを生成
	/// </summary>
	private void CreateGetAnimalData()
	{
		List<int> get_animallist = s_model.GetAnimalList();		
		int taget = 0;
		//リストIDだけループ回す
		foreach(int kind in get_animallist)
		{
			//キャラクター生成
			GameObject get_animal         = GameObject.Find(define.RESULT_MAIN_OBJECT_NAME).GetComponent<ResultObjectFactory>().CreatePetIconObject();
			// Animal icons draw from the owner_col sprite collection.
			get_animal.GetComponent<ResultGetItemIconObjectView>().SetItemIcon(owner_col, kind);
			get_animal.transform.parent           = GetAnimal.transform;
			get_animal.transform.localPosition    = new Vector3(ICON_SIZE*taget, 0, 0);
			++taget;
		}

		//調整用
		SimpleResultObejct.GetComponent<SimpleResultObjectView>().SetGetAnimalObject(GetAnimal, get_animallist.Count);

		//詳しくを見るボタンのメソッド登録
		DetailBtn.GetComponent<ResultDetailBtn>().detail_btn_click = new ResultDetailBtn.funcDelegate(DetailController);
	}

	/// <summary>
	/// 詳しくボタンコントロールメソッド
	/// </summary>
	private void DetailController()
	{
		s_soundManager.playSE(define.SE_BTN, 0.0f);
		UnableBtn();									//各ボタン操作不可
		// The layer is activated before SetText and the Text child are used; tapping the layer
		// calls BackDetailLayer, which re-enables both buttons.
		DetailResultObject.SetActive(true);				//レイヤー表示
		DetailResultObject.GetComponent<ResultDetailObjectView>().SetText();
		DetailResultObject.GetComponent<ResultDetailObjectView>().touch_display	= new ResultDetailObjectView.funcDelegate(BackDetailLayer);
		DetailResultObject.GetComponent<ResultDetailObjectView>().Text.SetActive(true);
	}

	/// <summary>
	/// 詳しくレイアウト戻るコントロールメソッド
	/// </summary>
	private void BackDetailLayer()
	{
		s_soundManager.playSE(define.SE_CANCEL, 0.0f);
		EnabledDetailAndNextBTn();						//操作可能にする
		DetailResultObject.GetComponent<ResultDetailObjectView>().Text.SetActive(false);
		DetailResultObject.SetActive(false);	
	}

	/// <summary>
	/// 次・詳しくボタンの操作不可メソッド
	/// </summary>
	private void UnableBtn()
	{
		// Called from Init, so Detail and Next stay inert until the view fires display_btn; also
		// called from both button handlers to block repeated taps.
		SetClickWork(DetailBtn, false);
		SetClickWork(NextBtn, false);
	}

	/// <summary>
	/// 次・詳しくボタンの操作可能メソッド
	/// </summary>
	private void EnabledDetailAndNextBTn()
	{
		SetClickWork(DetailBtn, true);
		SetClickWork(NextBtn, true);
	}

	/// <summary>
	/// スキップボタンコントロールメソッド
	/// </summary>
	private void SkipController()
	{
		// Skip moves one stage forward: during the per-bonus score stage it jumps to the total,
		// during the total it jumps to the rare item stage, and during any other stage it does
		// nothing.
		int now_anim_no = SimpleResultObejct.GetComponent<SimpleResultObjectView>().now_anim_no;
		if(now_anim_no == SimpleResultObjectView.DISPLAY_EACH_BONUS_SCORE)//スコアメーター演出中ならスキップ行う
		{
			SimpleResultObejct.GetComponent<SimpleResultObjectView>().AnimationStart(SimpleResultObjectView.DISPLAY_TOTAL_BONUS_SCORE);
		}
		else if(now_anim_no == SimpleResultObjectView.DISPLAY_TOTAL_BONUS_SCORE)//ゲット報酬演出中ならスキップ行う
		{
			SimpleResultObejct.GetComponent<SimpleResultObjectView>().AnimationStart(SimpleResultObjectView.DISPLAY_RARE_ITEM);
		}
	}

	/// <summary>
	/// スキップボタン操作不可のメソッド
	/// </summary>
	private void UnabledSkipBtn()
	{
		// Skipping is turned off by disabling clicks on the whole simple result object.
		SetClickWork(SimpleResultObejct, false);
	}

	/// <summary>
	/// ゲームクリア時の取得プレイデータをモデルに反映させる
	/// </summary>
	private void ReflectGameData()
	{
		//現在の経験値保持
		s_model.SetThisSceneExp(s_model.GetPlayPetNowExp());

		// The experience from before the bonus has just been stored as this scene's starting
		// value; SetPlayPetSkillLvUp reads it after the bonus is added.
		Debug.Log("pulus:"+ s_model.GetTotalBonus());
		Debug.Log("now:"+ s_model.GetPlayPetNowExp());

		//プレイペットの経験値にボーナスを足す
		s_model.SetPlayPetExp(s_model.GetTotalBonus() + s_model.GetPlayPetNowExp());

		//経験値に見合ったレベルを算出する
		int pulus_lv = s_model.GetPLayPetLv(s_model.GetPlayPetNowExp());
		// The level is derived from the experience after the addition, e.g. 40 now plus 80 bonus
		// looks up the level for 120, and that level itself is stored as the level-up count.
		Debug.Log("lv:"+ pulus_lv);
		s_model.SetLvUpCount(pulus_lv);						//レベルをモデルに代入
		//ペットの最大HP/ATK/DEF検索取得
		s_model.UpdatePlayPetData(pulus_lv);

		//スキルのレベルアップ
		s_model.SetPlayPetSkillLvUp(s_model.GetThisSceneExp());

		//ノーマルマップかどうかの判別
		if(s_model.IsNormalMap())
		{
			// Mana is granted only on a normal map that is also a mana stage; GetManaController
			// sends a server request and shows a Loading popup while this method continues.
			bool mana_moving = s_model.IsManaStage();
			//マナゲット処理はここ
			if(mana_moving)
			{
				GetManaController();
			}
		}

		//クリアしたステージの情報格納,新しいステージ発見
		s_model.SetClearMapAndNextRelease();

		//撃破した敵の数格納
		s_model.SetDefeatEnemyCount();

		//リストデータのPetIDをスキャン
		List<int> all_list = new List<int>();
		// Every kind from the pet, evolution and animal lists is recorded in the model and
		// gathered into all_list for the rare item check below.
		foreach(int kind in s_model.GetCharaList())
		{
			//ゲットしたペットの情報格納
			s_model.AddGettingPetData(kind);
			all_list.Add(kind);
		}
		//リストデータのEvolutionIDをスキャン
		foreach(int kind in s_model.GetEvolutionList())
		{
			//ゲットしたEvolution体の情報格納
			s_model.AddGettingEvolutionData(kind);
			all_list.Add(kind);
		}

		//リストデータのAnimalIDをスキャン
		foreach(int kind in s_model.GetAnimalList())
		{
			//ゲットしたAnimalの情報格納
			s_model.AddGettingAnimalData(kind);
			all_list.Add(kind);
		}

		//初ゲットして、マップの報酬アイテムをゲットできるかどうかスキャン
		foreach(int kind in all_list)
		{
			//初ゲットしていてリストのなかにあれば、レアアイテムゲットフラグセット
			s_model.SetGettingMapRareItem(kind);
		}

		//実績更新処理
		s_model.UpdateAchievementData();

		//チュートリアルハンドリング
		if(!s_model.GetTutorialClearFlg())
		{
			// During the tutorial, this sets tutorial step 2 before everything is saved at the end
			// of the method.
			s_model.SetTutorialNo(2);
		}

		//全てのデータタイプ保存
		s_model.SaveAllData();
	}

	/// <summary>
	/// 経験値獲得中のスキップメソッド
	/// </summary>
	/// <param name='now_anim_no'>
	/// 現在の演出番号
	/// </param>
	/// <param name='obj'>
	/// 対象オブジェクト
	/// </param>
	private void GetExpSkip(int now_anim_no, GameObject obj)
	{
		// Acts only while the experience is still filling: it jumps straight to the end state and,
		// if the level rose and fewer level-ups have been shown than counted, plays one level-up
		// effect, e.g. level 5 to 7 with 0 shown.
		if(now_anim_no == ResultExpObjectView.GET_EXP_ANIM)
		{
			obj.GetComponent<ResultExpObjectView>().AnimationStart(ResultExpObjectView.GET_EXP_END);
			int now_lv = s_model.GetThisScreenLv();
			int result_lv = s_model.GetPlayPetLv();

			if(now_lv < result_lv && s_model.GetDisplayLvUpCount() < s_model.GetLvUpCount())
			{
				DisplayLvUpAnim();
			}
		}
	}

	/// <summary>
	/// 経験値獲得演出終了
	/// </summary>
	private void UndisplauExpGetLayer()
	{
		if(null != GameObject.Find(define.RESULT_MAIN_OBJECT_NAME + "/GetExp"))
		{
			GameObject result_exp_object = GameObject.Find(define.RESULT_MAIN_OBJECT_NAME + "/GetExp");
		}
	}

	/// <summary>
	/// ステータス掲示板演出開始
	/// </summary>
	private void DisplayStatusBord()
	{
		// The board is placed under this object at x 1000 and named StatusBord, which is the path
		// GoHomeController uses to find and destroy it.
		GameObject obj = GameObject.Find(define.RESULT_MAIN_OBJECT_NAME).GetComponent<ResultObjectFactory>().CreateStatusBordObject();
		obj.transform.parent					  = transform;
		obj.transform.transform.localPosition     = new Vector3(1000, 0, -1.0f);
		obj.name							      = "StatusBord";

		//チュートリアル
		if(!s_model.GetTutorialClearFlg())
		{
			GameObject.Find(define.TUTORIAL_OBJECT_NAME).GetComponent<TutorialMypageController>().Adventure16TutoriaiInit();
		}

		obj.GetComponent<StatusBordObjectView>().SetValuse(s_model);
		obj.GetComponent<StatusBordObjectView>().DisplayAnim();

		// Skills learned between the level at scene start and the current level; one name object
		// is created per entry, and an empty dictionary passes an empty list to SetPosition.
		Dictionary<int, DiceSkillData> skill_list = s_model.GetLearnSkill(s_model.GetThisScreenLv(), s_model.GetPlayPetLv());

		List<GameObject> skill_name_list = new List<GameObject>();
		//レベルアップ時習得したスキルのリスト
		foreach(int key in skill_list.Keys)
		{
			GameObject skill_name = GameObject.Find(define.RESULT_MAIN_OBJECT_NAME).GetComponent<ResultObjectFactory>().CreateSkillNameObject();
			skill_name_list.Add(skill_name);
			skill_name.GetComponent<ResultLearnSkillNameObjectView>().SetSkillText(skill_list[key].skill_kind, skill_list[key].skill_no);
		}

		obj.GetComponent<StatusBordObjectView>().SkillObject.GetComponent<ResultLearnSkillObjectView>().SetPosition(skill_name_list);

		// The home button on the board is the next step in the flow.
		obj.GetComponent<StatusBordObjectView>().HomeBtn.GetComponent<ResultGoHometBtnObjectView>().click_go_home_btn = new ResultGoHometBtnObjectView.funcDelegate(GoHomeController);
	}

	/// <summary>
	/// 家へ戻るボタンコントロールメソッド
	/// </summary>
	private void GoHomeController()
	{
		s_soundManager.playSE(define.SE_BTN_LONG, 0.0f);

		//ステータスボードレイヤー削除
		if(null != GameObject.Find(define.RESULT_MAIN_OBJECT_NAME + "/StatusBord"))
		{
			// The character object is destroyed only when the status board is found, so both are
			// removed together.
			Object.Destroy(GameObject.Find(define.RESULT_MAIN_OBJECT_NAME + "/StatusBord"));
			Object.Destroy(o_Chara);
		}

		// The friend-request popup appears only when a user name is stored for the adventure;
		// otherwise the screen goes straight to fade-out, navigator and home.
		if(string.Empty != s_model.GetAdventureFriendRequestUserName())
		{
			GameObject request		= GameObject.Find(define.RESULT_MAIN_OBJECT_NAME).GetComponent<ResultObjectFactory>().CreateFriendRequestPopUpObject();;
			request.transform.localPosition = new Vector3(0, 0, -4);
			request.transform.parent		= transform;
			// GetNowMapNo must return a decimal integer string, because int.Parse throws on
			// anything else.
			request.GetComponent<FriendRequestPopUpObjectView>().SetContent(s_model.GetAdventureFriendRequestUserName(), int.Parse(s_model.GetNowMapNo()));
			request.GetComponent<FriendRequestPopUpObjectView>().click_btn = new FriendRequestPopUpObjectView.funcDelegate(SelectFriendRequestController);
		}
		else
		{
			//フェードアウト後ナビさん演出、その後ホームシーン遷移
			ResultContent.GetComponent<ResultContentObjectView>().result_complete = new ResultContentObjectView.funcDelegate(DisplayNaviSS);
			ResultContent.GetComponent<ResultContentObjectView>().FadeOut();
		}
	}
	
	/// <summary>
	/// フレンド申請ポップアップの選択結果処理
	/// </summary>
	/// <param name="selection">
	/// 選択結果
	/// </param>
	private void SelectFriendRequestController(bool selection, GameObject obj)
	{

		// Both buttons are disabled before the popup is destroyed, so that the same choice cannot
		// fire twice before Unity removes the object at the end of the frame.
		SetClickWork(obj.GetComponent<FriendRequestPopUpObjectView>().Yesbtn, false);
		SetClickWork(obj.GetComponent<FriendRequestPopUpObjectView>().Nobtn, false);
		Object.Destroy(obj);
		
		if(selection)//yesならばフレンド申請処理
		{
			s_soundManager.playSE(define.SE_START, 0.0f);
			// Named Loading so that FriendRequestSuccess can find and remove it when the server
			// answers.
			GameObject loading    			  = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory>().CreateLoadingPopUp();
	        loading.transform.localPosition = new Vector3(0, 0, -7);
			loading.name						= "Loading";
       
			// Both user IDs are sent as strings, and the answer arrives in FriendRequestSuccess.
			Client.GetInstance().RequestFriend(s_model.GetUserId().ToString(), s_model.GetAdventureFriendRequestUserId().ToString(), new Client.Receiver(FriendRequestSuccess));
		}
		else
		{
			s_soundManager.playSE(define.SE_CANCEL, 0.0f);
			AdjustNaviAnim();
		}
	}
	
	/// <summary>
	/// ナビさんを再表示する
	/// </summary>
	private void AdjustNaviAnim()
	{
		//フェードアウト後ナビさん演出、その後ホームシーン遷移
		ResultContent.GetComponent<ResultContentObjectView>().result_complete = new ResultContentObjectView.funcDelegate(DisplayNaviSS);
		ResultContent.GetComponent<ResultContentObjectView>().FadeOut();
	}
	
	/// <summary>
	/// フレンド申請完了処理
	/// </summary>
	public void FriendRequestSuccess(IDictionary response)
	{
		// Assumes the Loading popup still exists, because .gameObject is read on the result of
		// Find before the null comparison.
		if(null != GameObject.Find("Loading").gameObject)
		{
			Destroy(GameObject.Find("Loading").gameObject);
		}
		// With status OK, recv_user_id -1 means already requested, -2 means the player's friend
		// list is full, -3 means the other user's list is full, and any other value means success.
		// Every popup, including the error popup, calls AdjustNaviAnim on OK, so each path ends in
		// the fade-out and the move home.
		if((string)response["status"] == "OK")
		{
			string return_code = (string)response["recv_user_id"];
			if("-1" == return_code)//既にフレンド申請中だったら
			{
				// The popup factory is taken from this object itself, not from the main result
				// object, so ResultObjectFactory must also sit on this GameObject.
				GameObject result_end = GetComponent<ResultObjectFactory>().CreateFriendRequestEndPopUpObject();
           		result_end.transform.GetComponent<OKAndCallBackPopUpObjectView>().SetText("すでにフレンド申請済みです");
				result_end.transform.GetComponent<OKAndCallBackPopUpObjectView>().click_btn = new OKAndCallBackPopUpObjectView.funcDelegate(AdjustNaviAnim);
            	result_end.transform.parent = transform;
           		result_end.transform.localPosition = new Vector3(0, 0, -10);
				return;
			}
			else if("-2" == return_code)//自分のフレンドがいっぱいだったら
			{
				GameObject result_end = GetComponent<ResultObjectFactory>().CreateFriendRequestEndPopUpObject();
           		result_end.transform.GetComponent<OKAndCallBackPopUpObjectView>().SetText("あなたのフレンドがいっぱいです");
				result_end.transform.GetComponent<OKAndCallBackPopUpObjectView>().click_btn = new OKAndCallBackPopUpObjectView.funcDelegate(AdjustNaviAnim);
            	result_end.transform.parent = transform;
           		result_end.transform.localPosition = new Vector3(0, 0, -10);
				return;
			}
			else if("-3" == return_code)//相手のフレンドがいっぱいだったら
			{
				GameObject result_end = GetComponent<ResultObjectFactory>().CreateFriendRequestEndPopUpObject();
           		result_end.transform.GetComponent<OKAndCallBackPopUpObjectView>().SetText("相手のフレンドがいっぱいでした");
				result_end.transform.GetComponent<OKAndCallBackPopUpObjectView>().click_btn = new OKAndCallBackPopUpObjectView.funcDelegate(AdjustNaviAnim);
            	result_end.transform.parent = transform;
           		result_end.transform.localPosition = new Vector3(0, 0, -10);
				return;
			}
			else//申請処理完了
			{
				GameObject result_end = GetComponent<ResultObjectFactory>().CreateFriendRequestEndPopUpObject();
           		result_end.transform.GetComponent<OKAndCallBackPopUpObjectView>().SetText("フレンド申請が完了しました");
				result_end.transform.GetComponent<OKAndCallBackPopUpObjectView>().click_btn = new OKAndCallBackPopUpObjectView.funcDelegate(AdjustNaviAnim);
            	result_end.transform.parent = transform;
           		result_end.transform.localPosition = new Vector3(0, 0, -10);
			}
		}
		else
		{
			Debug.Log("NGNGNGNGN!!!");//error
			GameObject result_end = GetComponent<ResultObjectFactory>().CreateFriendRequestEndPopUpObject();
           	result_end.transform.GetComponent<OKAndCallBackPopUpObjectView>().SetText("通信エラーが発生致しました");
			result_end.transform.GetComponent<OKAndCallBackPopUpObjectView>().click_btn = new OKAndCallBackPopUpObjectView.funcDelegate(AdjustNaviAnim);
        	result_end.transform.parent = transform;
       		result_end.transform.localPosition = new Vector3(0, 0, -10);
		}
	}

	/// <summary>
	/// 共通ナビさん演出表示
	/// </summary>
	private void DisplayNaviSS()
	{
		//演出シーンバックグラウンドロード開始
		ao = Application.LoadLevelAsync("Loading");
		// Activation is held back so that the loaded scene does not replace this one until the
		// navigator animation completes.
		ao.allowSceneActivation = false;

		//ナビさんシーン再生
		GameObject navi				= GameObject.Find(define.RESULT_MAIN_OBJECT_NAME).GetComponent<ResultObjectFactory>().CreateNaviSSObject();
		navi.transform.parent					= this.gameObject.transform;
		navi.transform.localPosition            = new Vector3(-32, -52, -1);
		navi.GetComponent<ResultNaviSSObjectView>().PlayNaviSS();
		// The completion callback is set right after playback starts and leads to
		// SceneChangeInHome.
		navi.GetComponent<ResultNaviSSObjectView>().anim_complete = new ResultNaviSSObjectView.funcDelegate(SceneChangeInHome);
	}

	/// <summary>
	/// ホームシーン遷移を行います。
	/// </summary>
	private void SceneChangeInHome()
	{
		// Data is saved again before the held scene is allowed to activate.
		s_model.SaveAllData();
		ao.allowSceneActivation = true;
	}

	/// <summary>
	/// ステージボーナスマナ取得
	/// </summary>
	private void GetManaController()
	{
		// Mana is raised locally before the request, and the new total, not a delta, is sent;
		// UpdateManaSuccess undoes the increase if the server answers NG.
		s_model.SetMana(s_model.GetMana() + 1);//マナ加算
		GameObject loading			 = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory>().CreateLoadingPopUp();
		loading.transform.localPosition    = new Vector3(0, 0, -7);
		// Named Loading so that UpdateManaSuccess can find and remove it.
		loading.name						 = "Loading";
		Client.GetInstance().UpdateMana(s_model.GetUserId().ToString(), s_model.GetMana().ToString(), new Client.Receiver(UpdateManaSuccess));
	}
	
	/// <summary>
	/// マナ増加完了処理
	/// </summary>
	public void UpdateManaSuccess(IDictionary response)
	{
		if(null != GameObject.Find("Loading").gameObject)
		{
			Destroy(GameObject.Find("Loading").gameObject);
		}
		if((string)response["status"] == "NG")
		{
			Debug.Log("NGNGNGNGN!!!");//error
			// Rollback of the local increment, e.g. 4 becomes 5 before the request and returns to
			// 4 on NG, followed by a server error popup.
			s_model.SetMana(s_model.GetMana() - 1);
			GameObject error			     = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory>().CreateServerErrorPopUp();
			error.transform.localPosition    = new Vector3(0, 0, -7);
		}
		else
		{
			// Any status other than NG is treated as success and shows the stage bonus popup in
			// front at z -10.
			GameObject result_end = GetComponent<ResultObjectFactory>().CreatePresentGetPopUpObject();
   			result_end.transform.GetComponent<OKPopUpObjectView>().SetText("ステージボーナスゲット！\nマナを1個ゲットしました。");

			result_end.transform.parent = transform;
			result_end.transform.localPosition = new Vector3(0, 0, -10);
		}
	}
}
