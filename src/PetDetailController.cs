/*
 * Drives the pet detail screen, which has four tabs (move dice, battle dice, growth and
 * achievements), and the growth tab has two sub-tabs (grow and evolution). Init wires the tab
 * callbacks and opens the move tab. Each tab init broadcasts DestroyIcon or DestroyObject to clear
 * the old children, then rebuilds them from the PetDetailModel on the same GameObject, which holds
 * the shared state: the selected dice kind and surface, the sort kind and the growth selection.
 * Growth, evolution and officer actions each confirm through a popup, update the model, hide the
 * header and footer while an animation plays, and rebuild the layer from that animation's end
 * callback.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class PetDetailController:CommonController{
	/// <summary>
	/// Scene objects assigned in the Inspector. The four tab layers are switched by
	/// TabBtnController, and GrowLayer and EvolutionLayer by GrowthTabBtnController.
	/// </summary>
	public GameObject MoveLayer;
	public GameObject BattleLayer;
	public GameObject GrowthLayer;
	public GameObject AchievementLayer;
	public GameObject MoveSetDiceSkillObject;
	public GameObject MoveDiceSortBtn;
	public GameObject BattleSetDiceSkillObject;
	public GameObject BattleDiceSortBtn;
	public GameObject GrowthTab;
	public GameObject GrowLayer;
	public GameObject EvolutionLayer;
	public GameObject GrowthBtn;
	public GameObject HelpBtn;
	public GameObject EvolutionItemName;
	public GameObject EvolutionItemContent;
	public GameObject EvolutionItemBtn;
	public GameObject AchievementParent;
	public GameObject OfficerBtn;
	public GameObject PetIcon;
	public GameObject TabBtn;
	public GameObject Blackbord;
	
	/// <summary>
	/// Looked up in Awake, so every other method relies on Awake having run first. Selection and
	/// sort state kept here are read back by the click handlers.
	/// </summary>
	private PetDetailModel s_model = null;
	/// <summary>
	/// Each of the three frame fields holds at most one live frame object. The Set/Select methods
	/// destroy the old frame before creating a new one.
	/// </summary>
	private GameObject SelectedMoveFrame = null;
	private GameObject SelectedBattleFrame = null;
	private GameObject SelectedEvolutionFrame = null;
	private SoundManager s_soundManager;
	
	//各種初期化----------------------------------------------------------------
	
	/// <summary>
	/// 初期化
	/// </summary>
	void Awake(){
		// The model and the sound manager are cached here because Init and every click handler use
		// them without further lookup.
		s_model = GetComponent<PetDetailModel>();
		s_soundManager = SoundManager.GetInstance();
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	public void Init(){
		// The model's scene is set before any tips or tutorial checks, which query the model.
		s_model.SetScene(define.SCENE_PET_DETAIL);
		EasyAnalytics.Instance.sendView( "Scene_PetDetail" );
		// Tips run only when the tutorial is cleared and the tips flag for this scene is not yet
		// set. The four callbacks handed to the tutorial controller let the tips switch this
		// screen's tabs.
		if(s_model.GetTutorialClearFlg() && !s_model.GetTipsData(define.SCENE_PET_DETAIL)){
			DisplayTips();
			GameObject.Find(define.TUTORIAL_OBJECT_NAME).GetComponent<TutorialMypageController>().tips_battle = this.TipsBattle;
			GameObject.Find(define.TUTORIAL_OBJECT_NAME).GetComponent<TutorialMypageController>().tips_growth = this.TipsGrowth;
			GameObject.Find(define.TUTORIAL_OBJECT_NAME).GetComponent<TutorialMypageController>().tips_evolution = this.TipsEvolution;
			GameObject.Find(define.TUTORIAL_OBJECT_NAME).GetComponent<TutorialMypageController>().tips_achievement = this.TipsAchievement;
		}
		// This is the first evolution tutorial step, reached right after the adventure part.
		// Passing false to SetClickWork on HelpBtn switches the help button off for it.
		if(!s_model.GetTutorialClearFlg() && s_model.GetTutorialNo()==TutorialMypageModel.TUTORIAL_ADVENTURE_END){
			TutorialEvolutionController();
			SetClickWork(HelpBtn,false);
		}
		// The callback is assigned before OnMoveClick runs, so any callback that call makes
		// reaches TabBtnController. Init does not call TabBtnController itself.
		TabBtn.GetComponent<MenuTabBtnObjectView>().click_btn = TabBtnController;
		TabBtn.GetComponent<MenuTabBtnObjectView>().OnMoveClick();
		// The pet icon and the blackboard status are filled once here. EvolutionTabLayerInit and
		// GrowthEndController refresh them after the pet changes.
		SetPlayPetIcon(PetIcon);
		Blackbord.GetComponent<PetMiniBlackBordObjectView>().SetPetStatus();
	}

	/// <summary>
	/// Each Tips method mirrors a user tap. It updates the tab view's visual state, then calls the
	/// controller with a null obj, which the controllers never read.
	/// </summary>
	void TipsBattle(){
		TabBtn.GetComponent<MenuTabBtnObjectView>().OnBattleClick();
		TabBtnController(PetDetailModel.TAB_BATTLE,null);
	}

	void TipsGrowth(){
		TabBtn.GetComponent<MenuTabBtnObjectView>().OnGrowthClick();
		TabBtnController(PetDetailModel.TAB_GROWTH,null);
	}
	
	void TipsEvolution(){
		GrowthTab.GetComponent<GrowthTabObjectView>().OnEvolutionClick();
		GrowthTabBtnController(PetDetailModel.TAB_EVOLUTION,null);
	}
	
	void TipsAchievement(){
		TabBtn.GetComponent<MenuTabBtnObjectView>().OnAchievementClick();
		TabBtnController(PetDetailModel.TAB_Achievement,null);
	}
		
	//クリック時の動作開始----------------------------------------------------------------	
	/// <summary>
	/// タブボタンが押された時に
	/// 各レイヤをアクティブにする
	/// </summary>
	/// <param name="tab_kind">Tab_kind.</param>
	void TabBtnController(int tab_kind,GameObject obj){
		// All four layers are hidden first, so exactly one is visible afterwards. An unknown
		// tab_kind leaves them all hidden.
		MoveLayer.SetActive(false);
		BattleLayer.SetActive(false);
		GrowthLayer.SetActive(false);
		AchievementLayer.SetActive(false);
		// Unused assets are unloaded on every tab switch, because each switch tears down and
		// rebuilds many icon objects.
		Resources.UnloadUnusedAssets();
		if(PetDetailModel.TAB_MOVE==tab_kind){
			GameObject.Find(define.HEAD_TEXT_OBJECTNAME).GetComponent<MypageHeadNewsObjectView>().SetNewsText(ReadXml.ReadHeadMessage(define.SCENE_PETDETAIL_MOVE));
			MoveLayer.SetActive(true);
			MoveTabLayerInit();
		}else if(PetDetailModel.TAB_BATTLE==tab_kind){
			GameObject.Find(define.HEAD_TEXT_OBJECTNAME).GetComponent<MypageHeadNewsObjectView>().SetNewsText(ReadXml.ReadHeadMessage(define.SCENE_PETDETAIL_BATTLE));
			BattleLayer.SetActive(true);
			BattleTabLayerInit();
		}else if(PetDetailModel.TAB_GROWTH==tab_kind){
			GrowthLayer.SetActive(true);
			GrowthTabLayerInit();
		}else if(PetDetailModel.TAB_Achievement==tab_kind){
			GameObject.Find(define.HEAD_TEXT_OBJECTNAME).GetComponent<MypageHeadNewsObjectView>().SetNewsText(ReadXml.ReadHeadMessage(define.SCENE_PETDETAIL_ACHIEVEMENT));
			AchievementLayer.SetActive(true);
			AchievementTabLayerInit();
		}
	}

	/// <summary>
	/// 移動に関するレイヤの初期化
	/// ・かけらの描画
	/// ・設定済みスキルの描画
	/// ・選択中のスキルの描画
	/// </summary>
	void MoveTabLayerInit(){
		// Opening the move tab always resets the view: old list icons are destroyed, the sort goes
		// back to SORT_ALL, and the selection frame goes to surface 1 of the first adventure dice.
		GameObject.Find(define.PETDETAIL_MOVEDICE_OBJECTNAME).BroadcastMessage("DestroyIcon",SendMessageOptions.DontRequireReceiver);
		s_model.SetMoveDiceSortKind(PetDetailModel.SORT_ALL);
		SetMoveSettingDiceSkillIcon();
		SetSettingChoiceMoveSkillIcon();
		SetSelectedMoveDiceIcon(define.DICE_KIND_ADVENTURE_1,1);
		MoveDiceSortBtn.GetComponent<MoveDiceSortBtnObjectView>().func = MoveDiceSortBtnChangeController;
	}

	/// <summary>
	/// 戦闘に関するレイヤtの初期化
	/// </summary>
	void BattleTabLayerInit(){
		// Leftover objects anywhere in the battle layer get DestroyObject, and the choice list
		// gets DestroyIcon. The sort button icon is drawn from the model before the list is
		// rebuilt from the same sort kind.
		BattleLayer.BroadcastMessage("DestroyObject",SendMessageOptions.DontRequireReceiver);
		GameObject.Find(define.PETDETAIL_BATTLEDICE_OBJECTNAME).BroadcastMessage("DestroyIcon",SendMessageOptions.DontRequireReceiver);
		s_model.SetMoveDiceSortKind(PetDetailModel.SORT_ALL);
		BattleDiceSortBtn.GetComponent<BattleDiceSortBtnObjectView>().SetSortBtnIcon(s_model);
		SetSettingBattleDiceSkillIcon();
		SetSettingChoiceBattleSkillIcon();
		SetSelectedBattleDiceIcon(define.DICE_KIND_BATTLE_1,1);
		BattleDiceSortBtn.GetComponent<BattleDiceSortBtnObjectView>().func = BattleDiceSortBtnChangeController;
	}

	/// <summary>
	/// 成長変化に関するレイヤーの初期化
	/// ・参加ペット一覧の描画
	/// ・成長ボタンの描画
	/// </summary>
	void GrowthTabLayerInit(){
		// The tutorial hook runs before the growth sub-tab view is reset and OnGrowClick is
		// invoked.
		if(!s_model.GetTutorialClearFlg() && s_model.GetTutorialNo()==TutorialMypageModel.TUTORIAL_ADVENTURE_END){
			TutorialEvolution2Controller();
		}
		// The click callback is assigned before OnGrowClick, so any callback that call makes
		// reaches GrowthTabBtnController.
		GrowthTab.GetComponent<GrowthTabObjectView>().click_btn = GrowthTabBtnController;
		GrowthTab.GetComponent<GrowthTabObjectView>().SetPostionInit();
		GrowthTab.GetComponent<GrowthTabObjectView>().OnGrowClick();
		GrowthBtn.GetComponent<GrowthBtnObjectView>().click_btn = ClickGrowthBtnController;
		HelpBtn.GetComponent<GrowthHelpBtnObjectView>().click_btn = HelpBtnController;
	}

	/// <summary>
	/// Opens the growth help popup as a child of this screen at local z -10, in front of the
	/// layers.
	/// </summary>
	void HelpBtnController(){
		s_soundManager.playSE(define.SE_BTN, 0f);
		GameObject obj = GetComponent<PetDetailObjectFactory>().CreateGrowthHelpPopupObject();
		obj.transform.parent = this.transform;
		obj.transform.localPosition = new Vector3(0,0,-10);
	}
	
	/// <summary>
	/// 実績に関するレイヤーの初期化
	/// ・実績の表示
	/// </summary>
	void AchievementTabLayerInit(){
		// The attribute-pet learned-skill list is cleared on each visit, because GrowthController
		// fills it for the growth result display.
		s_model.ClearAttributePetLearnSkillList();
		OfficerBtn.GetComponent<OfficerBtnObjectView>().click_btn = OfficerController;
		// The officer button is clickable only when the model reports the pet can become an
		// officer. Otherwise it is drawn as unclickable and passed to SetClickWork with false.
		if(s_model.IsOfficerPet()){
			OfficerBtn.GetComponent<OfficerBtnObjectView>().OnUp();
		}else{
			OfficerBtn.GetComponent<OfficerBtnObjectView>().SetNoClick();
			SetClickWork(OfficerBtn,false);
		}
		// Old achievement objects are destroyed first so that entries and stamps are not
		// duplicated when the tab is reopened.
		AchievementParent.BroadcastMessage("DestroyObject",SendMessageOptions.DontRequireReceiver);
		AchievementParent.GetComponent<AchievementObjectView>().SetAchievementContetnt(s_model);
		AchievementStampController();
	}
	
	/// <summary>
	/// 成長に関わるタブが押された時の動作
	/// ・成長レイヤのアクティブを切り替え
	/// ・各レイヤの初期化に必要なメソッドコール
	/// </summary>
	/// <param name="tab_kind">Tab_kind.</param>
	void GrowthTabBtnController(int tab_kind,GameObject obj){
		// Works like TabBtnController for the two growth sub-layers: both are hidden first, then
		// only the matching one is shown and initialised.
		GrowLayer.SetActive(false);
		EvolutionLayer.SetActive(false);
		Resources.UnloadUnusedAssets();
		if(PetDetailModel.TAB_GROW==tab_kind){
			GameObject.Find(define.HEAD_TEXT_OBJECTNAME).GetComponent<MypageHeadNewsObjectView>().SetNewsText(ReadXml.ReadHeadMessage(define.SCENE_PETDETAIL_GROWTH));
			GrowLayer.SetActive(true);
			GrowTabLayerInit();
		}else if(PetDetailModel.TAB_EVOLUTION==tab_kind){
			GameObject.Find(define.HEAD_TEXT_OBJECTNAME).GetComponent<MypageHeadNewsObjectView>().SetNewsText(ReadXml.ReadHeadMessage(define.SCENE_PETDETAIL_EVOLUTION));
			EvolutionLayer.SetActive(true);
			EvolutionTabLayerInit();
		}
	}
	
	/// <summary>
	/// 冒険さいころ用の設定オブジェクトの描画
	/// </summary>
	void SetMoveSettingDiceSkillIcon(){
		// The setting view gets the model before it draws. A tap on a dice surface calls
		// SetMoveSkillController, and a long press opens the skill detail popup.
		MoveSetDiceSkillObject.GetComponent<SetSkillObjectView>().SetModelScript(s_model);
		MoveSetDiceSkillObject.GetComponent<SetSkillObjectView>().SetMoveDiceSkillIcon();
		MoveSetDiceSkillObject.GetComponent<SetSkillObjectView>().func = SetMoveSkillController;
		MoveSetDiceSkillObject.GetComponent<SetSkillObjectView>().long_push = DisplayMoveSkillDetailController;
	}
	
	/// <summary>
	/// 戦闘さいころ用の設定オブジェクトの描画
	/// </summary>
	void SetSettingBattleDiceSkillIcon(){
		// This is the battle counterpart of SetMoveSettingDiceSkillIcon, drawing battle dice
		// surfaces and routing taps to SetBattleSkillController.
		BattleSetDiceSkillObject.GetComponent<SetSkillObjectView>().SetModelScript(s_model);
		BattleSetDiceSkillObject.GetComponent<SetSkillObjectView>().SetBattleDiceSkillIcon();
		BattleSetDiceSkillObject.GetComponent<SetSkillObjectView>().func = SetBattleSkillController;
		BattleSetDiceSkillObject.GetComponent<SetSkillObjectView>().long_push = DisplayBattleSkillDetailController;
	}
	
	/// <summary>
	/// 所持しているさいころのアイコンの描画
	/// </summary>
	void SetSettingChoiceMoveSkillIcon(){
		// Builds the scrollable list of move skills owned but not placed. The map goes from skill
		// unique ID to skill number. A sort kind that matches no branch leaves the map empty, and
		// the content size is then 70.
		int w = 0;
		Dictionary<int,int> map = new Dictionary<int, int>();
		if(s_model.GetSortKind() == PetDetailModel.SORT_ALL){
			map = s_model.GetAllMoveDiceMapSkill(s_model.GetPlayPetUniqueID());
		}else if(s_model.GetSortKind() == PetDetailModel.SORT_MOVE){
			map = s_model.GetSortMapSkillMOVE(s_model.GetPlayPetUniqueID());
		}else if(s_model.GetSortKind() == PetDetailModel.SORT_ITEM){
			map = s_model.GetSortMapSkillITEM(s_model.GetPlayPetUniqueID());
		}else if(s_model.GetSortKind() == PetDetailModel.SORT_ENEMY){
			map = s_model.GetSortMapSkillENEMY(s_model.GetPlayPetUniqueID());
		}
		// Icons form one row at x = 70 + w*110. With three skills they sit at 70, 180 and 290, and
		// the content size becomes 70 + 3*110 = 400.
		foreach(int key in map.Keys){
			GameObject obj = GetComponent<PetDetailObjectFactory>().CreateMoveSkillIconObject();
			obj.GetComponent<SkillIconObjectView>().SetModelScript(s_model);
			obj.GetComponent<SkillIconObjectView>().SetUniqueID(key);
			obj.GetComponent<SkillIconObjectView>().SetMoveSkillIcon(map[key]);
			obj.GetComponent<SkillIconObjectView>().func = SetMoveSkillController;
			obj.GetComponent<SkillIconObjectView>().long_pushed_btn = DisplayMoveSkillDetailController;
			obj.transform.parent = GameObject.Find(define.PETDETAIL_MOVEDICE_OBJECTNAME).transform;
			obj.transform.localPosition = new Vector3(70+w*110,41,-0.1f);
			// The icon is named after its unique ID so that SetMoveSkillController can find it by
			// the path "<list>/<uid>".
			obj.transform.name = key.ToString();
			w = w+1;					
		}
		GameObject.Find(define.PETDETAIL_MOVEDICE_OBJECTNAME).GetComponent<ChoiceSkillParentObjectView>().SetScrollContentSize(70+w*110);
	}
	
	/// <summary>
	/// 冒険のスキル詳細画面表示
	/// </summary>
	void DisplayMoveSkillDetailController(int kind, int u_id){
		// Resolves u_id to a skill number, then to a field skill kind, and uses that kind to
		// choose the name and caption entry from the move skill XML. A kind matching none of the
		// three still shows the popup, but with no detail data set.
		GameObject obj = GetComponent<PetDetailObjectFactory>().CreateDetailPopUpObject();
		obj.transform.parent = this.transform;
		Dictionary<string,SkillData> map = ReadXml.ReadMoveSkillDetailData();
		int skill_kind = s_model.GetDiceSkillKind(s_model.GetSkillNo(u_id));
		if(define.FIELD_SKILL_MOVE == skill_kind){
			obj.GetComponent<SkillDetailPopUpObjectView>().SetDetailData(kind,map[define.XML_DICE_MOVE].name,map[define.XML_DICE_MOVE].caption,u_id,s_model);
		}else if(define.FIELD_SKILL_ITEM == skill_kind){
			obj.GetComponent<SkillDetailPopUpObjectView>().SetDetailData(kind,map[define.XML_DICE_ITEM].name,map[define.XML_DICE_ITEM].caption,u_id,s_model);
		}else if(define.FIELD_SKILL_ENEMY == skill_kind){
			obj.GetComponent<SkillDetailPopUpObjectView>().SetDetailData(kind,map[define.XML_DICE_ENEMY].name,map[define.XML_DICE_ENEMY].caption,u_id,s_model);
		}
		// Closing the popup calls UndisplayPopUp, which destroys it.
		obj.GetComponent<SkillDetailPopUpObjectView>().click_btn = UndisplayPopUp;
		obj.GetComponent<SkillDetailPopUpObjectView>().DisplayAnim();
	}
	
	/// <summary>
	/// 戦闘のスキル詳細画面表示
	/// </summary>
	void DisplayBattleSkillDetailController(int kind, int u_id){
		// For battle dice 1 the text is chosen by the skill's element kind. For battle dice 2 it
		// is chosen by the raw skill number, compared directly against the BATTLE_DICE2_* values.
		// Other dice kinds get an empty popup.
		GameObject obj = GetComponent<PetDetailObjectFactory>().CreateDetailPopUpObject();
		obj.transform.parent = this.transform;
		if(define.DICE_KIND_BATTLE_1 == kind){
			Dictionary<string,SkillData> map = ReadXml.ReadBattleDice1SkillDetailData();
			int no = s_model.GetBattleDiceSkillNoByUniqueID(kind,u_id);
			int skill_kind = s_model.GetDiceSkillKind(no);
			if(define.BATTLE_DICE1_SKILL_NORMAL == skill_kind){
				obj.GetComponent<SkillDetailPopUpObjectView>().SetDetailData(kind,map[define.XML_DICE_NORMAL].name,map[define.XML_DICE_NORMAL].caption,u_id,s_model);
			}else if(define.BATTLE_DICE1_SKILL_FIRE == skill_kind){
				obj.GetComponent<SkillDetailPopUpObjectView>().SetDetailData(kind,map[define.XML_DICE_FIRE].name,map[define.XML_DICE_FIRE].caption,u_id,s_model);
			}else if(define.BATTLE_DICE1_SKILL_WATER == skill_kind){
				obj.GetComponent<SkillDetailPopUpObjectView>().SetDetailData(kind,map[define.XML_DICE_WATER].name,map[define.XML_DICE_WATER].caption,u_id,s_model);
			}else if(define.BATTLE_DICE1_SKILL_THUNDER == skill_kind){
				obj.GetComponent<SkillDetailPopUpObjectView>().SetDetailData(kind,map[define.XML_DICE_THUNDER].name,map[define.XML_DICE_THUNDER].caption,u_id,s_model);
			}else if(define.BATTLE_DICE1_SKILL_GREEN == skill_kind){
				obj.GetComponent<SkillDetailPopUpObjectView>().SetDetailData(kind,map[define.XML_DICE_GREEN].name,map[define.XML_DICE_GREEN].caption,u_id,s_model);
			}
		}else if(define.DICE_KIND_BATTLE_2 == kind){
			Dictionary<string,SkillData> map = ReadXml.ReadBattleDice2SkillDetailData();
			int no = s_model.GetBattleDiceSkillNoByUniqueID(kind,u_id);
			if(define.BATTLE_DICE2_SUKA == no){
				obj.GetComponent<SkillDetailPopUpObjectView>().SetDetailData(kind,map[define.XML_DICE_SUKA].name,map[define.XML_DICE_SUKA].caption,u_id,s_model);
			}else if(define.BATTLE_DICE2_RECOVER == no){
				obj.GetComponent<SkillDetailPopUpObjectView>().SetDetailData(kind,map[define.XML_DICE_RECOVER].name,map[define.XML_DICE_RECOVER].caption,u_id,s_model);
			}else if(define.BATTLE_DICE2_ABSORB == no){
				obj.GetComponent<SkillDetailPopUpObjectView>().SetDetailData(kind,map[define.XML_DICE_ABSORB].name,map[define.XML_DICE_ABSORB].caption,u_id,s_model);
			}else if(define.BATTLE_DICE2_WHOLE == no){
				obj.GetComponent<SkillDetailPopUpObjectView>().SetDetailData(kind,map[define.XML_DICE_WHOLE].name,map[define.XML_DICE_WHOLE].caption,u_id,s_model);
			}else if(define.BATTLE_DICE2_CONTINUOUS == no){
				obj.GetComponent<SkillDetailPopUpObjectView>().SetDetailData(kind,map[define.XML_DICE_CONTINUOUS].name,map[define.XML_DICE_CONTINUOUS].caption,u_id,s_model);
			}else if(define.BATTLE_DICE2_SPECIAL == no){
				obj.GetComponent<SkillDetailPopUpObjectView>().SetDetailData(kind,map[define.XML_DICE_SPECIAL].name,map[define.XML_DICE_SPECIAL].caption,u_id,s_model);
			}else if(define.BATTLE_DICE2_NORMAL == no){
				obj.GetComponent<SkillDetailPopUpObjectView>().SetDetailData(kind,map[define.XML_DICE_NORMAL].name,map[define.XML_DICE_NORMAL].caption,u_id,s_model);
			}
		}
		obj.GetComponent<SkillDetailPopUpObjectView>().click_btn = UndisplayPopUp;
		obj.GetComponent<SkillDetailPopUpObjectView>().DisplayAnim();
	}
	
	/// <summary>
	/// This is the shared close callback for the skill detail popups.
	/// </summary>
	void UndisplayPopUp(GameObject obj){
		Destroy(obj);
	}
	
	/// <summary>
	/// 所持しているさいころのアイコンの描画
	/// </summary>
	void SetSettingChoiceBattleSkillIcon(){
		// Battle list contents depend on the sort kind. SORT_ALL shows both dice lists, the
		// element sorts show only dice 1 skills of that element, and SORT_ATTACK_KIND shows only
		// dice 2 skills. A null map skips its loop.
		int w = 0;
		Dictionary<int,int> map1_ = null;
		Dictionary<int,int> map2_ = null;
		if(s_model.GetSortKind() == PetDetailModel.SORT_ALL){
			map1_ = new Dictionary<int,int>();
			map1_ = s_model.GetAllBattleDice1MapSkill(s_model.GetPlayPetUniqueID());
			map2_ = new Dictionary<int,int>();
			map2_ = s_model.GetAllBattleDice2MapSkill(s_model.GetPlayPetUniqueID());
		}else if(s_model.GetSortKind() == PetDetailModel.SORT_NORMAL){
			map1_ = new Dictionary<int,int>();
			map1_ = s_model.GetSortBattleSkillNormal(s_model.GetPlayPetUniqueID());
		}else if(s_model.GetSortKind() == PetDetailModel.SORT_THUNDER){
			map1_ = new Dictionary<int,int>();
			map1_ = s_model.GetSortBattleSkillThunder(s_model.GetPlayPetUniqueID());
		}else if(s_model.GetSortKind() == PetDetailModel.SORT_GREEN){
			map1_ = new Dictionary<int,int>();
			map1_ = s_model.GetSortBattleSkillGreen(s_model.GetPlayPetUniqueID());
		}else if(s_model.GetSortKind() == PetDetailModel.SORT_WATER){
			map1_ = new Dictionary<int,int>();
			map1_ = s_model.GetSortBattleSkillWater(s_model.GetPlayPetUniqueID());
		}else if(s_model.GetSortKind() == PetDetailModel.SORT_FIRE){
			map1_ = new Dictionary<int,int>();
			map1_ = s_model.GetSortBattleSkillFire(s_model.GetPlayPetUniqueID());
		}else if(s_model.GetSortKind() == PetDetailModel.SORT_ATTACK_KIND){
			map2_ = new Dictionary<int,int>();
			map2_ = s_model.GetAllBattleDice2MapSkill(s_model.GetPlayPetUniqueID());
		}
		// Dice 1 icons are laid out first and w carries on into the dice 2 loop, so both share one
		// row. With two dice 1 skills and one dice 2 skill, the dice 2 icon lands at x = 290.
		if(null!=map1_){
			foreach(int key in map1_.Keys){
				GameObject obj = GetComponent<PetDetailObjectFactory>().CreateBattle1SkillIconObject();
				obj.GetComponent<SkillIconObjectView>().SetModelScript(s_model);
				obj.GetComponent<SkillIconObjectView>().SetUniqueID(key);
				obj.GetComponent<SkillIconObjectView>().SetBattleAttributeSkillIcon(map1_[key]);
				obj.GetComponent<SkillIconObjectView>().func = SetBattleSkillController;
				obj.GetComponent<SkillIconObjectView>().long_pushed_btn = DisplayBattleSkillDetailController;
				obj.transform.parent = GameObject.Find(define.PETDETAIL_BATTLEDICE_OBJECTNAME).transform;
				obj.transform.localPosition = new Vector3(70+w*110,41,-0.1f);
				// The dice1_ and dice2_ prefixes keep names distinct when both lists contain the
				// same unique ID. SetBattleSkillController relies on these prefixes to find icons.
				obj.transform.name = "dice1_"+key.ToString();
				w = w+1;
			}	
		}
		if(null!=map2_){
			foreach(int key in map2_.Keys){
				GameObject obj = GetComponent<PetDetailObjectFactory>().CreateBattle2SkillIconObject();
				obj.GetComponent<SkillIconObjectView>().SetUniqueID(key);
				obj.GetComponent<SkillIconObjectView>().SetBattleSkillIcon(map2_[key]);
				obj.GetComponent<SkillIconObjectView>().func = SetBattleSkillController;
				obj.GetComponent<SkillIconObjectView>().long_pushed_btn = DisplayBattleSkillDetailController;
				obj.transform.parent = GameObject.Find(define.PETDETAIL_BATTLEDICE_OBJECTNAME).transform;
				obj.transform.localPosition = new Vector3(70+w*110,41,-0.1f);
				obj.transform.name = "dice2_"+key.ToString();
				w = w+1;
			}
		}
		GameObject.Find(define.PETDETAIL_BATTLEDICE_OBJECTNAME).GetComponent<ChoiceSkillParentObjectView>().SetScrollContentSize(70+w*110);
	}
	
	/// <summary>
	/// 冒険サイコロ選択中スキルのセット
	/// </summary>
	/// <param name="kind">Kind.</param>
	/// <param name="surfaceno">Surfaceno.</param>
	void SetSelectedMoveDiceIcon(int kind, int surfaceno){
		// Only one move selection frame exists at a time. The model records the kind and surface
		// here, and SetMoveSkillController reads them back as the slot that a tapped list skill
		// replaces.
		if(null != SelectedMoveFrame){
			Destroy(SelectedMoveFrame);
			SelectedMoveFrame = null;
		}
		SelectedMoveFrame = GetComponent<PetDetailObjectFactory>().CreateSelecyedSkillFrameObject();
		s_model.SetSelectedNo(kind,surfaceno);
		MoveSetDiceSkillObject.GetComponent<SetSkillObjectView>().SetSelectedFramePosition(kind,surfaceno,SelectedMoveFrame);
	}
	
	/// <summary>
	/// 戦闘サイコロ選択中スキルのセット
	/// </summary>
	/// <param name="kind">Kind.</param>
	/// <param name="surfaceno">Surfaceno.</param>
	void SetSelectedBattleDiceIcon(int kind, int surfaceno){
		// This is the battle version. It uses its own frame field, so the move and battle frames
		// do not destroy each other.
		if(null != SelectedBattleFrame){
			Destroy(SelectedBattleFrame);
			SelectedBattleFrame = null;
		}
		SelectedBattleFrame = GetComponent<PetDetailObjectFactory>().CreateSelecyedSkillFrameObject();
		s_model.SetSelectedNo(kind,surfaceno);
		BattleSetDiceSkillObject.GetComponent<SetSkillObjectView>().SetSelectedFramePosition(kind,surfaceno,SelectedBattleFrame);
	}
	
	/// <summary>
	/// 冒険さいころ変更コントローラ
	/// </summary>
	/// <param name="kind">Kind.</param>
	/// <param name="u_id">U id.</param>
	void SetMoveSkillController(int kind, int u_id){
		// A tap on a skill already placed on the dice just moves the selection to that surface. A
		// tap on a list skill swaps it with the skill on the currently selected surface.
		s_soundManager.playSE(define.SE_BTN, 0f);
		if(s_model.HasSetMoveDiceSkill(kind,u_id)){
			s_model.SetSelectedNo(kind,s_model.GetSelectedDiceSurface(u_id));
			SetSelectedMoveDiceIcon(kind,s_model.GetSelectedDiceSurface(u_id));
		}
		else{
			// set_obj_u_id is the skill being taken off the selected surface. The kind argument is
			// not used in this branch, because the model's selected dice kind decides the slot.
			int set_obj_u_id = s_model.GetSkillUniqueID(s_model.GetPlayPetUniqueID(),s_model.GetSelectedDiceKind(),s_model.GetSelectedDiceSurface());
			s_model.SetMoveDiceSkill(s_model.GetPlayPetUniqueID(),set_obj_u_id,u_id);
			// The list icon that showed the tapped skill now stands for the skill taken off the
			// dice. It is still found by its old name, u_id.
			GameObject.Find(define.PETDETAIL_MOVEDICE_OBJECTNAME+"/"+u_id.ToString()).GetComponent<SkillIconObjectView>().SetUniqueID(set_obj_u_id);
			MoveSetDiceSkillObject.GetComponent<SetSkillObjectView>().ChangeSkillIcon(s_model.GetSelectedDiceKind(),s_model.GetSelectedDiceSurface(),u_id);
			// If the current sort still admits the returned skill, the icon is updated in place.
			// Otherwise it might not belong in the filtered list, so the whole list is rebuilt.
			if( s_model.GetSortKind()==PetDetailModel.SORT_ALL
			   || (s_model.GetSortKind()==PetDetailModel.SORT_MOVE && define.FIELD_SKILL_MOVE == s_model.GetDiceSkillKind(s_model.GetSkillNo(set_obj_u_id))
			    || (s_model.GetSortKind()==PetDetailModel.SORT_ITEM && define.FIELD_SKILL_ITEM == s_model.GetDiceSkillKind(s_model.GetSkillNo(set_obj_u_id))
			    || s_model.GetSortKind()==PetDetailModel.SORT_ENEMY && define.FIELD_SKILL_ENEMY == s_model.GetDiceSkillKind(s_model.GetSkillNo(set_obj_u_id)))) ){
				GameObject.Find(define.PETDETAIL_MOVEDICE_OBJECTNAME+"/"+u_id.ToString()).GetComponent<SkillIconObjectView>().SetMoveSkillIcon(s_model.GetSkillNo(set_obj_u_id));
				// The rename comes last because the Find calls above still locate the icon by its
				// old name, u_id.
				GameObject.Find(define.PETDETAIL_MOVEDICE_OBJECTNAME+"/"+u_id.ToString()).transform.name = set_obj_u_id.ToString();
			}else{
				GameObject.Find(define.PETDETAIL_MOVEDICE_OBJECTNAME).BroadcastMessage("DestroyIcon",SendMessageOptions.DontRequireReceiver);
				SetSettingChoiceMoveSkillIcon();
			}
		}
	}
	
	/// <summary>
	/// 戦闘サイコロ変更コントローラ
	/// </summary>
	/// <param name="kind">Kind.</param>
	/// <param name="u_id">U id.</param>
	void SetBattleSkillController(int kind, int u_id){
		// The flow is the same as SetMoveSkillController, with one check added: a list skill can
		// only replace a surface on the same battle dice kind.
		s_soundManager.playSE(define.SE_BTN, 0f);
		if(s_model.HasSetBattleDiceSkill(kind,u_id)){
			s_model.SetSelectedNo(kind,s_model.GetSelectedDiceSurface(u_id));
			SetSelectedBattleDiceIcon(kind,s_model.GetSelectedBattleDiceSurface(kind,u_id));
		}
		else{
			// Example: a dice 2 skill is tapped while a dice 1 surface is selected. A warning
			// popup placed for that kind appears and nothing is swapped.
			if(kind != s_model.GetSelectedDiceKind()){
				GameObject popup = GetComponent<PetDetailObjectFactory>().CreateWarningPopUpObject();
				popup.transform.parent = BattleSetDiceSkillObject.transform;
				popup.GetComponent<WarningPopUpObjectView>().SetPostion(kind);
				return;
			}
			int set_obj_u_id = s_model.GetSkillUniqueID(s_model.GetPlayPetUniqueID(),s_model.GetSelectedDiceKind(),s_model.GetSelectedDiceSurface());
			s_model.SetBattleDiceSkill(s_model.GetPlayPetUniqueID(),kind,set_obj_u_id,u_id);
			// The dice kind picks the name prefix used to find the list icon, matching the names
			// given in SetSettingChoiceBattleSkillIcon.
			if(define.DICE_KIND_BATTLE_1 == kind){
				GameObject.Find(define.PETDETAIL_BATTLEDICE_OBJECTNAME+"/dice1_"+u_id.ToString()).GetComponent<SkillIconObjectView>().SetUniqueID(set_obj_u_id);
			}else if(define.DICE_KIND_BATTLE_2 == kind){
				GameObject.Find(define.PETDETAIL_BATTLEDICE_OBJECTNAME+"/dice2_"+u_id.ToString()).GetComponent<SkillIconObjectView>().SetUniqueID(set_obj_u_id);
			}
			BattleSetDiceSkillObject.GetComponent<SetSkillObjectView>().ChangeSkillIcon(kind,s_model.GetSelectedDiceSurface(),u_id);
			if( s_model.GetSortKind()==PetDetailModel.SORT_ALL
			   || (s_model.GetSortKind()==PetDetailModel.SORT_NORMAL && define.BATTLE_DICE1_SKILL_NORMAL == s_model.GetDiceSkillKind(s_model.GetSkillNo(set_obj_u_id))
			    || (s_model.GetSortKind()==PetDetailModel.SORT_THUNDER && define.BATTLE_DICE1_SKILL_THUNDER == s_model.GetDiceSkillKind(s_model.GetSkillNo(set_obj_u_id))
			    || (s_model.GetSortKind()==PetDetailModel.SORT_GREEN && define.BATTLE_DICE1_SKILL_GREEN == s_model.GetDiceSkillKind(s_model.GetSkillNo(set_obj_u_id))
			    || (s_model.GetSortKind()==PetDetailModel.SORT_WATER && define.BATTLE_DICE1_SKILL_WATER == s_model.GetDiceSkillKind(s_model.GetSkillNo(set_obj_u_id))
			    || (s_model.GetSortKind()==PetDetailModel.SORT_FIRE && define.BATTLE_DICE1_SKILL_FIRE == s_model.GetDiceSkillKind(s_model.GetSkillNo(set_obj_u_id))
			    || s_model.GetSortKind()==PetDetailModel.SORT_ATTACK_KIND && s_model.GetSortKind()==kind)))))){
				// The skill number of the returned skill redraws the icon in place. Dice 1 icons
				// show the element icon and dice 2 icons the plain battle icon.
				int no = s_model.GetBattleDiceSkillNoByUniqueID(kind,set_obj_u_id);
				if(define.DICE_KIND_BATTLE_1 == kind){
					GameObject.Find(define.PETDETAIL_BATTLEDICE_OBJECTNAME+"/dice1_"+u_id.ToString()).GetComponent<SkillIconObjectView>().SetBattleAttributeSkillIcon(no);
					GameObject.Find(define.PETDETAIL_BATTLEDICE_OBJECTNAME+"/dice1_"+u_id.ToString()).transform.name = "dice1_"+set_obj_u_id.ToString();
				}else if(define.DICE_KIND_BATTLE_2 == kind){
					GameObject.Find(define.PETDETAIL_BATTLEDICE_OBJECTNAME+"/dice2_"+u_id.ToString()).GetComponent<SkillIconObjectView>().SetBattleSkillIcon(no);
					GameObject.Find(define.PETDETAIL_BATTLEDICE_OBJECTNAME+"/dice2_"+u_id.ToString()).transform.name = "dice2_"+set_obj_u_id.ToString();
				}
			}else{
				// When the filter no longer admits the returned skill, the whole list is cleared
				// and rebuilt from the model.
				GameObject.Find(define.PETDETAIL_BATTLEDICE_OBJECTNAME).BroadcastMessage("DestroyIcon",SendMessageOptions.DontRequireReceiver);
				SetSettingChoiceBattleSkillIcon();
			}
		}
	}
	
	/// <summary>
	/// 移動さいころのソートを切り替えるコントローラ
	/// </summary>
	void MoveDiceSortBtnChangeController(){
		// Each press moves to the next sort kind. SetMoveDiceSortKind receives GetSortKind()+1 as
		// is, with no range check here. The icons are cleared before the sort changes and redrawn
		// after.
		s_soundManager.playSE(define.SE_BTN, 0f);
		GameObject.Find(define.PETDETAIL_MOVEDICE_OBJECTNAME).BroadcastMessage("DestroyIcon",SendMessageOptions.DontRequireReceiver);
		s_model.SetMoveDiceSortKind(s_model.GetSortKind()+1);
		MoveDiceSortBtn.GetComponent<MoveDiceSortBtnObjectView>().SetSortBtnIcon(s_model);
		SetSettingChoiceMoveSkillIcon();
	}
	
	/// <summary>
	/// 戦闘さいころのソートを切り替えるコントローラ
	/// </summary>
	void BattleDiceSortBtnChangeController(){
		// This is the battle counterpart. It reads the same GetSortKind value and passes the
		// incremented value to SetBattleDiceSortKind.
		s_soundManager.playSE(define.SE_BTN, 0f);
		GameObject.Find(define.PETDETAIL_BATTLEDICE_OBJECTNAME).BroadcastMessage("DestroyIcon",SendMessageOptions.DontRequireReceiver);
		s_model.SetBattleDiceSortKind(s_model.GetSortKind()+1);
		BattleDiceSortBtn.GetComponent<BattleDiceSortBtnObjectView>().SetSortBtnIcon(s_model);
		SetSettingChoiceBattleSkillIcon();
	}
	
	/// <summary>
	/// 成長参加ペットの選択肢の時に
	/// アイコンの登録を行う
	/// </summary>
	void GrowTabLayerInit(){
		// The growth button starts switched off. SelectGrowthPet switches it on once at least one
		// pet is selected.
		GrowthBtn.GetComponent<GrowthBtnObjectView>().SetNoClick();
		SetClickWork(GrowthBtn,false);
		GameObject.Find(define.PETDETAIL_GROWTH_PET_ICON_OBJECTNAME).BroadcastMessage("DestroyIcon",SendMessageOptions.DontRequireReceiver);
		Dictionary<int,int> MAP = s_model.GetGrowthPetData();
		int w = 0;
		foreach(int key in MAP.Keys){
			GameObject obj = GetComponent<PetDetailObjectFactory>().CreatePetIconObject();
			obj.GetComponent<PetIconObjectView>().SetUniqueID(key);
			obj.GetComponent<PetIconObjectView>().SetPetIcon(s_model.GetPetKindByUniqueID(key),MAP[key]);
			obj.GetComponent<PetIconObjectView>().pushed_btn = SelectGrowthPet;
			obj.transform.parent = GameObject.Find(define.PETDETAIL_GROWTH_PET_ICON_OBJECTNAME).transform;
			// The grid has four columns: x = -220 + 115*(w%4) and y = -60 - 115*(w/4). For w = 5,
			// column 1 of row 1 gives (-105, -175).
			obj.transform.localPosition = new Vector3(-220+115*(w%4),-60+-115*(w/4),-1f);
			obj.transform.name = key.ToString();
			w++;
		}
		// Attribute pets continue the same grid after the regular pets, because w is not reset.
		// They get an extra back layer to tell them apart.
		Dictionary<int,int> AttributeMAP = s_model.GetGrowthAttributePetData();
		foreach(int key in AttributeMAP.Keys){
			GameObject obj = GetComponent<PetDetailObjectFactory>().CreatePetIconObject();
			obj.GetComponent<PetIconObjectView>().SetUniqueID(key);
			obj.GetComponent<PetIconObjectView>().SetPetIcon(s_model.GetPetKindByUniqueID(key),AttributeMAP[key]);
			obj.GetComponent<PetIconObjectView>().pushed_btn = SelectGrowthPet;
			obj.GetComponent<PetIconObjectView>().SetGrowthPetBackLayer();
			obj.transform.parent = GameObject.Find(define.PETDETAIL_GROWTH_PET_ICON_OBJECTNAME).transform;
			obj.transform.localPosition = new Vector3(-220+115*(w%4),-60+-115*(w/4),-1f);
			obj.transform.name = key.ToString();
			w++;
		}
		// The height is 60 + 115*(rows-1), with rows = (w+3)/4 rounding up. For w = 5 that gives
		// 60 + 115*1 = 175. For w = 0 the integer division gives 60 - 115 = -55.
		GameObject.Find(define.PETDETAIL_GROWTH_PET_ICON_OBJECTNAME).GetComponent<IconParentObjectView>().SetScrollContentSize(60+115*((w+3)/4-1));
	}
	
	/// <summary>
	/// 成長研究所の参加ペット一覧の登録
	/// </summary>
	/// <param name="u_id">U id.</param>
	void SelectGrowthPet(int u_id){
		// Toggles a pet in the model's growth selection. Selecting adds a child frame named
		// SelectFrame under the icon, and deselecting finds that child by path and destroys it.
		s_soundManager.playSE(define.SE_BTN, 0f);
		if(!s_model.HasGrowthSelectList(u_id)){
			// The frame comes from the factory on the main pet detail object, found by name rather
			// than from this component.
			GameObject SelectFrame = GameObject.Find(define.PETDETAIL_MAIN_OBJECT_NAME).GetComponent<PetDetailObjectFactory>().CreateSelecyedSkillFrameObject();
			SelectFrame.transform.parent = GameObject.Find(define.PETDETAIL_GROWTH_PET_ICON_OBJECTNAME+"/"+u_id.ToString()).transform;
			SelectFrame.transform.localPosition = new Vector3(0,0,-0.1f);
			SelectFrame.transform.name = "SelectFrame";
			s_model.SetGrowthSelectList(u_id);
		}else{
			Destroy(GameObject.Find(define.PETDETAIL_GROWTH_PET_ICON_OBJECTNAME+"/"+u_id.ToString()+"/SelectFrame"));
			s_model.RemoveGrowthSelectList(u_id);
		}
		// The growth button is enabled exactly when the selection count is nonzero.
		if(0==s_model.GetGrowthPetCount()){
			GrowthBtn.GetComponent<GrowthBtnObjectView>().SetNoClick();
			SetClickWork(GrowthBtn,false);
		}else{
			GrowthBtn.GetComponent<GrowthBtnObjectView>().OnUp();
			SetClickWork(GrowthBtn,true);
		}
	}
	
	/// <summary>
	/// 成長研究所の成長ボタンが押されたときの処理
	/// ・放出するかを選択する
	/// </summary>
	void ClickGrowthBtnController(){
		// Shows a yes/no popup in the growth layer. Its answer goes to
		// SelectGrowthResultController.
		s_soundManager.playSE(define.SE_BTN, 0f);
		GameObject popup = GetComponent<PetDetailObjectFactory>().CreateGrowthPopupObject();
		popup.transform.localPosition = new Vector3(0,0,-4f);
		popup.transform.parent = GrowthLayer.transform;
		popup.GetComponent<GrowthPopUpObjectView>().SetContent();
		popup.GetComponent<GrowthPopUpObjectView>().click_btn = SelectGrowthResultController;
	}
	
	/// <summary>
	/// 成長結果の放出をするかどうのかのインジケータコールバック
	/// </summary>
	/// <param name="selection">If set to <c>true</c> selection.</param>
	void SelectGrowthResultController(bool selection,GameObject obj){
		// Destroy takes effect only at the end of the frame, so both popup buttons are first
		// passed to SetClickWork with false before the popup is destroyed.
		SetClickWork(obj.GetComponent<GrowthPopUpObjectView>().Yesbtn,false);
		SetClickWork(obj.GetComponent<GrowthPopUpObjectView>().Nobtn,false);
		Destroy(obj);
		if(selection){
			s_soundManager.playSE(define.SE_BTN, 0f);
			GrowthController();
		}else{
			s_soundManager.playSE(define.SE_CANCEL, 0f);
		}
	}
	
	/// <summary>
	/// 成長さいころが押された時の処理
	/// ・「はい」が押された時の成長処理
	/// </summary>
	void GrowthController(){
		//成長演出で使うからここで記憶
		s_model.SetThisSceneExp(s_model.GetPlayPetNowExp());
		// Each selected pet adds exactly one level. With level L and three pets the target is L+3.
		// A target above MAX_PET_LV is refused with an error popup, and a target equal to it is
		// allowed.
		int count = s_model.GetGrowthPetCount();
		if(define.MAX_PET_LV < s_model.GetPlayPetLv()+count){
			GameObject error = GetComponent<PetDetailObjectFactory>().CreateOfficerErrorPopUpObject();
			error.transform.GetComponent<OKPopUpObjectView>().SetText("最大レベルを超える成長はできません。\nペットの選択数を減らしてください。");
			error.transform.parent = this.transform;
			error.transform.localPosition = new Vector3(0,0,-10);
			return;
		}
		// The order matters. Exp is set to the new level's exp before the pet data is updated.
		// Skill level-ups are computed from the exp saved above. The selected pets are removed
		// only after the attribute skills are derived.
		s_model.SetPlayPetExp(s_model.GetPlayPetExpInLv(s_model.GetPlayPetLv()+count));
		s_model.UpdatePlayPetData(s_model.GetPlayPetLv()+count);
		s_model.SetPlayPetSkillLvUp(s_model.GetThisSceneExp());
		s_model.SetAttributePetLearnSkill();
		s_model.RemoveGrowthPet();
		s_model.UpdateAchievementData();
		// Header and footer stay hidden for the whole animation. GrowthEndController shows them
		// again.
		GameObject.Find(define.MYPAGE_COMMON_OBJECT_NAME).GetComponent<MypageCommonController>().Head.SetActive(false);
		GameObject.Find(define.MYPAGE_COMMON_OBJECT_NAME).GetComponent<MypageCommonController>().Foot.SetActive(false);
		GameObject obj = GetComponent<PetDetailObjectFactory>().CreateGrowthAnimObject();
		obj.transform.parent = this.transform;
		obj.transform.localPosition = new Vector3(0,60,-4.0f);
		int kind = s_model.GetPetKindByUniqueID(s_model.GetPlayPetUniqueID());
		GameObject CharaObj = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory>().GetCharaObject(kind);
		obj.GetComponent<GrowthAnimObjectView>().start_effect = CreateDisplayEffect;
		obj.GetComponent<GrowthAnimObjectView>().SetPetObject(CharaObj,s_model);
		obj.GetComponent<GrowthAnimObjectView>().end_growth = GrowthEndController;
		// Learned skills span the level at the saved exp up to the level at the new exp. One name
		// object is made per skill and placed by the animation.
		Dictionary<int,DiceSkillData> MAP = s_model.GetLearnSkill(s_model.GetPLayPetLv(s_model.GetThisSceneExp()),s_model.GetPLayPetLv(s_model.GetPlayPetNowExp()));
		List<GameObject> l_obj = new List<GameObject>();
		foreach(int key in MAP.Keys){
			GameObject skillobj = GameObject.Find(define.PETDETAIL_MAIN_OBJECT_NAME).GetComponent<PetDetailObjectFactory>().CreateSkillNameObject();
			l_obj.Add(skillobj);
			skillobj.GetComponent<ResultLearnSkillNameObjectView>().SetSkillText(MAP[key].skill_kind,MAP[key].skill_no);
		}
		// Skills learned through attribute pets are always shown as battle dice 1 skills.
		List<int> skill_list = s_model.GetAttributePetLearnSkillList();
		foreach(int skill_no in skill_list){
			GameObject skillobj = GameObject.Find(define.PETDETAIL_MAIN_OBJECT_NAME).GetComponent<PetDetailObjectFactory>().CreateSkillNameObject();
			l_obj.Add(skillobj);
			skillobj.GetComponent<ResultLearnSkillNameObjectView>().SetSkillText(define.DICE_KIND_BATTLE_1,skill_no);
		}
		obj.GetComponent<GrowthAnimObjectView>().SetSkillPosition(l_obj);
		obj.GetComponent<GrowthAnimObjectView>().AnimationStart(GrowthAnimObjectView.DISPLAY_BACKGROUND);
	}
	
	/// <summary>
	/// 成長演出が終了した時に
	/// ・ペット情報の表示を更新
	/// ・各レイヤの初期化
	/// </summary>
	void GrowthEndController(){
		// Runs when the growth animation ends. It refreshes the pet status, restores the header
		// and footer, and rebuilds the grid so consumed pets disappear.
		Blackbord.GetComponent<PetMiniBlackBordObjectView>().SetPetStatus();
		GameObject.Find(define.MYPAGE_COMMON_OBJECT_NAME).GetComponent<MypageCommonController>().Head.SetActive(true);
		GameObject.Find(define.MYPAGE_COMMON_OBJECT_NAME).GetComponent<MypageCommonController>().Foot.SetActive(true);
		GrowTabLayerInit();
	}
	
	/// <summary>
	/// キラキラしているペットアイコンを作るメソッド
	/// </summary>
	/// <param name="obj">Object.</param>
	void CreateDisplayEffect(GameObject obj){
		// The growth animation calls this to attach a sparkle effect object under the given
		// object.
		GameObject effect = GetComponent<PetDetailObjectFactory>().CreateGrowthEffectObject();
		effect.transform.parent = obj.transform;
	}
	
	/// <summary>
	/// 進化レイヤを初期化するメソッド
	/// ・所持している進化アイテムアイコンを描画する
	/// ・進化ボタンのコールバック登録
	/// </summary>
	void EvolutionTabLayerInit(){
		// The pet icon and status are refreshed on each entry, because this method also runs after
		// evolution and after the tutorial level-up.
		SetPlayPetIcon(PetIcon);
		Blackbord.GetComponent<PetMiniBlackBordObjectView>().SetPetStatus();
		// The tutorial number decides which evolution step runs. Steps 3 and 4 advance the number,
		// so later entries fall into the next branch.
		if(!s_model.GetTutorialClearFlg() && s_model.GetTutorialNo()==TutorialMypageModel.TUTORIAL_ADVENTURE_END){
			TutorialEvolution3Controller();
		}else if(!s_model.GetTutorialClearFlg() && s_model.GetTutorialNo()==TutorialMypageModel.TUTORIAL_EVOLUTION_1){
			TutorialEvolution4Controller();
		}else if(!s_model.GetTutorialClearFlg() && s_model.GetTutorialNo()==TutorialMypageModel.TUTORIAL_EVOLUTION_2){
			TutorialEvolution5Controller();
		}
		
		GameObject.Find(define.PETDETAIL_EVOLUTION_ICON_OBJECTNAME).BroadcastMessage("DestroyIcon",SendMessageOptions.DontRequireReceiver);
		Dictionary<int,int> MAP = s_model.GetEvorutionItemData();
		int w = 0;
		
		foreach(int key in MAP.Keys){
			GameObject obj = GetComponent<PetDetailObjectFactory>().CreateEvolutionIconObject();
			obj.GetComponent<EvolutionIconObjectView>().SetUniqueID(key);
			// The icon is drawn from the item's evolution ID and the map value, and it is named
			// after its key so it can be found by path.
			obj.GetComponent<EvolutionIconObjectView>().SetEvolutionIcon(s_model.GetEvolutionUniqueID(key),MAP[key]);
			obj.GetComponent<EvolutionIconObjectView>().pushed_btn = SelectEvolutionItem;
			obj.transform.parent = GameObject.Find(define.PETDETAIL_EVOLUTION_ICON_OBJECTNAME).transform;
			obj.transform.localPosition = new Vector3(-220+115*(w%4),-60+-115*(w/4),-1f);
			obj.transform.name = key.ToString();
			w++;
		}
		// Unlike the growth grid, no row is subtracted here. For w = 5 the result is 60 + 115*2 =
		// 290.
		GameObject.Find(define.PETDETAIL_EVOLUTION_ICON_OBJECTNAME).GetComponent<IconParentObjectView>().SetScrollContentSize(60+115*((w+3)/4));
		EvolutionItemBtn.GetComponent<EvolutionUseBtnObjectView>().click_btn = ClickEvolutionBtnController;
		// The first item is selected automatically after a short delay. With no items a message is
		// shown and the content and use button are hidden.
		if(0!=MAP.Count){
			KeyValuePair<int,int> KeyPair = MAP.First();
			StartCoroutine(AdjustSelectedframe(KeyPair.Key));
		}else{
			//所持しているアイテムがなかった場合の処理
			EvolutionItemName.GetComponent<tk2dTextMesh>().text="進化アイテムをもっていません";
			EvolutionItemContent.SetActive(false);
			EvolutionItemBtn.SetActive(false);
		}
	}

	/// <summary>
	/// Selection is deferred by 0.2 seconds through a coroutine. SelectEvolutionItem then finds the
	/// icon by name, so it must still exist at that time.
	/// </summary>
	IEnumerator AdjustSelectedframe(int u_id){
		yield return new WaitForSeconds(0.2f);
		SelectEvolutionItem(u_id);
	}
	
	/// <summary>
	/// 進化に使うアイテムを描画するメソッド
	/// </summary>
	/// <param name="u_id">U identifier.</param>
	void SelectEvolutionItem(int u_id){
		// Only one evolution frame exists at a time. The selected ID is stored in the model, which
		// then supplies the name, the content and whether the item can be used.
		if(null != SelectedEvolutionFrame){
			Destroy(SelectedEvolutionFrame);
			SelectedEvolutionFrame = null;
		}
		SelectedEvolutionFrame = GetComponent<PetDetailObjectFactory>().CreateSelectedEvolutionFrameObject();
		s_model.SetSelectedEvolutionNo(u_id);
		SelectedEvolutionFrame.transform.parent = GameObject.Find(define.PETDETAIL_EVOLUTION_ICON_OBJECTNAME+"/"+u_id.ToString()).transform;
		SelectedEvolutionFrame.transform.localPosition = new Vector3(0,0,-0.2f);
		EvolutionItemName.SetActive(true);
		EvolutionItemName.GetComponent<tk2dTextMesh>().text = s_model.GetSelectEvolutionName();
		EvolutionItemContent.SetActive(true);
		EvolutionItemContent.GetComponent<tk2dTextMesh>().text = s_model.GetSelectEvolutionContent();
		// The use button is shown only when the model says the selected item can be used on this
		// pet.
		if(s_model.IsUseEvolutionItem()){
			EvolutionItemBtn.SetActive(true);
		}else{
			EvolutionItemBtn.SetActive(false);
		}
	}
	
	/// <summary>
	/// 進化アイテムを使うボタンが押されたとき
	/// ・「はい」「いいえ」のインジケータ出力を行う
	/// </summary>
	void ClickEvolutionBtnController(){
		// During tutorial step EVOLUTION_2, the step 5 guide object is removed as soon as the use
		// button is pressed, if it is present.
		if(!s_model.GetTutorialClearFlg() && s_model.GetTutorialNo()==TutorialMypageModel.TUTORIAL_EVOLUTION_2 && null != GameObject.Find(define.TUTORIAL_OBJECT_NAME+"/Tutorial_Evolution_5")){
			Destroy(GameObject.Find(define.TUTORIAL_OBJECT_NAME+"/Tutorial_Evolution_5").gameObject);
		}
		GameObject popup = GetComponent<PetDetailObjectFactory>().CreateEvolutionPopupObject();
		popup.transform.localPosition = new Vector3(0,0,-7f);
		popup.transform.parent = EvolutionLayer.transform;
		// The popup text uses the model's evolution pet name, and the yes/no answer goes to
		// SelectEvolutionResultController.
		popup.GetComponent<EvolutionPopUpObjectView>().SetContent(s_model.GetEvolutionPetName());
		popup.GetComponent<EvolutionPopUpObjectView>().click_btn = SelectEvolutionResultController;
	}
	
	/// <summary>
	/// 進化アイテムを使うボタンが押された時に「はい」が押されたとき
	/// ・各種進化フラグを設定する
	/// </summary>
	/// <param name="selection">If set to <c>true</c> selection.</param>
	void SelectEvolutionResultController(bool selection, GameObject obj){
		// Same pattern as the growth popup: buttons are switched off before the deferred Destroy.
		// "No" only closes the popup.
		SetClickWork(obj.GetComponent<EvolutionPopUpObjectView>().Yesbtn, false);
		SetClickWork(obj.GetComponent<EvolutionPopUpObjectView>().Nobtn, false);
		Destroy(obj);
		if(selection){
			EvolutionController();
		}else{}
	}

	/// <summary>
	/// 進化処理を行うコントローラメソッド
	/// ・進化後のペット取得
	/// ・進化アイテムの消費
	/// ・各種パラメータの更新
	/// </summary>
	void EvolutionController(){
		// petkind is read before SetEvolutionPetData, so it is the pre-evolution kind used for the
		// analytics event and for the "before" character.
		int petkind = s_model.GetPetKindByUniqueID(s_model.GetPlayPetUniqueID());
		s_model.SetEvolutionPetData();
		s_model.ReduceEvolutionItemCount();
		// Data is saved here only when the tutorial is cleared. During the tutorial, saving
		// happens in UpdateManaSuccess.
		if(s_model.GetTutorialClearFlg()){
			s_model.SaveAllData();
		}
		// The growth button is hidden during the evolution animation. EvolutionEndController shows
		// it again.
		GrowthBtn.SetActive(false);
		Resources.UnloadUnusedAssets();
		EasyAnalytics.Instance.sendEventWith( "EvolutionPet", "Kind", petkind.ToString(), 1, true);
		GameObject CharaObj = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory>().GetCharaObject(petkind);
		GameObject.Find(define.MYPAGE_COMMON_OBJECT_NAME).GetComponent<MypageCommonController>().Head.SetActive(false);
		GameObject.Find(define.MYPAGE_COMMON_OBJECT_NAME).GetComponent<MypageCommonController>().Foot.SetActive(false);
		GameObject evolution = GetComponent<PetDetailObjectFactory>().CreateEvolutionAnimObject();
		evolution.transform.localPosition = new Vector3(0,60,-5f);
		evolution.GetComponent<EvolutionAnimObjectView>().SetModelScript(s_model);
		evolution.GetComponent<EvolutionAnimObjectView>().SetBeforePetObject(CharaObj);
		// Both the animation object and the new character are moved to the FirstUI layer.
		ChangeLayersRecursively(evolution.transform,"FirstUI");
		// Read after SetEvolutionPetData, so this is the evolved kind.
		int newpetkind = s_model.GetPetKindByUniqueID(s_model.GetPlayPetUniqueID());
		GameObject NewCharaObj = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory>().GetCharaObject(newpetkind);
		ChangeLayersRecursively(NewCharaObj.transform,"FirstUI");
		evolution.GetComponent<EvolutionAnimObjectView>().SetAfterPetObject(NewCharaObj);
		evolution.GetComponent<EvolutionAnimObjectView>().touch_enable = EvolutionEndBtnEnable;
		evolution.GetComponent<EvolutionAnimObjectView>().end_evolution = EvolutionEndController;
		evolution.GetComponent<EvolutionAnimObjectView>().AnimationStart(EvolutionAnimObjectView.DISPLAY_BACKGROUND);
	}
	
	/// <summary>
	/// 進化演出の終了処理
	/// ・進化演出で出したペットの動的オブジェクト切り替えが終わったら呼び出し
	/// ・ペット描画の更新を行う
	/// </summary>
	void EvolutionEndBtnEnable(GameObject obj){
		// The animation calls this with an object that should become clickable again, and the
		// method only passes true to SetClickWork for it.
		SetClickWork(obj,true);
	}

	/// <summary>
	/// Restores the UI after evolution, then rebuilds the evolution tab. During the tutorial that
	/// rebuild also advances the tutorial step.
	/// </summary>
	void EvolutionEndController(){
		GrowthBtn.SetActive(true);
		SetPlayPetIcon(PetIcon);
		GameObject.Find(define.MYPAGE_COMMON_OBJECT_NAME).GetComponent<MypageCommonController>().Head.SetActive(true);
		GameObject.Find(define.MYPAGE_COMMON_OBJECT_NAME).GetComponent<MypageCommonController>().Foot.SetActive(true);
		EvolutionTabLayerInit();
	}
	
	/// <summary>
	/// 到達済みの実績にスタンプ処理をおこなう
	/// </summary>
	private void AchievementStampController(){
		// Stamps are added only for achievements whose flag is true.
		Dictionary<int,bool> PlayerAchievement = s_model.GetPlayPetAchievement();
		foreach(int id in PlayerAchievement.Keys){
			if(PlayerAchievement[id]){
				GameObject stamp_obj = GetComponent<PetDetailObjectFactory>().CreateAchievementSatmpObject();
				AchievementParent.GetComponent<AchievementObjectView>().SetAchievementStamp(stamp_obj,id);
			}
		}
	}
	
	/// <summary>
	/// 仕官ボタンが押された時の出力ユーティリティ
	/// ・ペットが一匹しかいないときはペットが一匹しかいないからダメだと出力
	/// ・普通に仕官できるときは「はい」「いいえ」を出力
	/// </summary>
	private void OfficerController(){
		// When the model says the pet cannot be removed, an OK popup explains that only one pet is
		// owned. Otherwise a yes/no confirmation names the pet.
		if(!s_model.IsRemoveOfficerPet()){
			s_soundManager.playSE(define.SE_POPUP, 0f);
			GameObject obj = GetComponent<PetDetailObjectFactory>().CreateOfficerErrorPopUpObject();
			obj.transform.GetComponent<OKPopUpObjectView>().SetText("ペットが一匹しかいないため\n仕官できません");
			obj.transform.parent = this.transform;
			obj.transform.localPosition = new Vector3(0,0,-10);
		}else{
			s_soundManager.playSE(define.SE_POPUP, 0f);
			GameObject popup = GetComponent<PetDetailObjectFactory>().CreateOfficerConfirmPopupObject();
			popup.transform.localPosition = new Vector3(0,0,-4f);
			popup.transform.parent = this.transform;
			popup.GetComponent<OfficerConfirmPopUpObjectView>().SetContent(s_model.GetPetName(s_model.GetPlayPetKind()));
			popup.GetComponent<OfficerConfirmPopUpObjectView>().click_btn = SelectOfficerController;
		}
	}
	
	/// <summary>
	/// 仕官ボタンに対してはいを選択した時の処理
	/// </summary>
	void SelectOfficerController(bool selection, GameObject obj){
		// Buttons are switched off before the deferred Destroy so the answer is handled once.
		SetClickWork(obj.GetComponent<OfficerConfirmPopUpObjectView>().Yesbtn, false);
		SetClickWork(obj.GetComponent<OfficerConfirmPopUpObjectView>().Nobtn, false);
		Destroy(obj);
		if(selection){
			s_soundManager.playSE(define.SE_BTN, 0f);
			// The kind is captured before RemoveOfficerPet, so the analytics event and the
			// animation still refer to the pet being removed.
			int kind = s_model.GetPetKindByUniqueID(s_model.GetPlayPetUniqueID());
			EasyAnalytics.Instance.sendEventWith( "OfficerPet", "Kind", kind.ToString(), 1, true);
			s_model.RemoveOfficerPet();
			GameObject OfficerAnim = GetComponent<PetDetailObjectFactory>().CreateOfficerAnimObject();
			OfficerAnim.transform.parent = this.gameObject.transform;
			GameObject PetObj = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory>().GetCharaObject(kind);
			ChangeLayersRecursively(PetObj.transform,"FirstUI");
			// Tapping the animation display calls ChangeSceneAnimation.
			OfficerAnim.GetComponent<OfficerAnimObjectView>().click_display = ChangeSceneAnimation;
			OfficerAnim.GetComponent<OfficerAnimObjectView>().GetPetSet(PetObj,kind,s_model);
			OfficerAnim.GetComponent<OfficerAnimObjectView>().AnimationStart(OfficerAnimObjectView.DISPLAY_BACKGROUND);
		}else{
			s_soundManager.playSE(define.SE_CANCEL, 0f);
		}
	}
	
	/// <summary>
	/// 仕官処理が終わった後にどのシーンへ遷移するかコントローラ
	/// </summary>
	void ChangeSceneAnimation(){
		// A bonus mana is given whenever the officer count is a multiple of 5. A count of 10 gives
		// it and 7 does not, and 0 also passes because 0 % 5 == 0. The mana is raised locally
		// before the server call.
		if(0==s_model.GetOfficerPetCount()%5){
			s_model.SetMana(s_model.GetMana()+1);
			GameObject obj = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory>().CreateLoadingPopUp();
			obj.transform.localPosition = new Vector3(0,0,-7);
			// The loading popup is named "Loading" so the server callback can find and destroy it.
			obj.transform.name = "Loading";
			Client.GetInstance().UpdateMana(s_model.GetUserId().ToString(),s_model.GetMana().ToString(), UpdateOfficerManaSuccess);
		}else{
			SceneChangeAnim();
		}
	}
	
	/// <summary>
	/// マナ処理の完了コールバック
	/// </summary>
	/// <param name="response">Response.</param>
	public void UpdateOfficerManaSuccess(IDictionary response){
		// The loading popup is removed first. An "NG" status shows a server error popup and
		// neither saves nor changes scene.
		if(null != GameObject.Find("Loading").gameObject){
			Destroy( GameObject.Find("Loading").gameObject );
		}
		if((string)response["status"]=="NG"){
			Debug.Log("NGNGNGNGN!!!");
			GameObject serverErrorPopup = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory>().CreateServerErrorPopUp();
			serverErrorPopup.transform.localPosition = new Vector3(0,0,-7);
		}else{
			// On success the OK button triggers SceneChangeAnim, and the data is saved right away.
			GameObject popup = GetComponent<PetDetailObjectFactory>().CreatePresentGetPopUpObject();
			popup.transform.GetComponent<OKAndCallBackPopUpObjectView>().SetText("仕官ボーナス！\nマナを1個ゲットしました。");
			popup.transform.GetComponent<OKAndCallBackPopUpObjectView>().click_btn = SceneChangeAnim;
			popup.transform.parent = this.transform;
			popup.transform.localPosition = new Vector3(0,0,-10);
			s_model.SaveAllData();
		}
	}

	/// <summary>
	/// This override goes back to the pet main view on the mypage main object.
	/// </summary>
	public override void CreateScneneController(){
		GameObject.Find(define.MYPAGE_MAIN_OBJECT_NAME).GetComponent<MypageMainController>().DisplayPetMain();
	}

	/// <summary>
	/// This is the first evolution tutorial step, called from Init. It removes the step 1 guide,
	/// starts step 2, and passes false to SetClickWork for every main tab except growth.
	/// </summary>
	void TutorialEvolutionController(){
		if(null != GameObject.Find(define.TUTORIAL_OBJECT_NAME+"/Tutorial_Evolution_1")){
			Destroy(GameObject.Find(define.TUTORIAL_OBJECT_NAME+"/Tutorial_Evolution_1").gameObject);
		}

		GameObject.Find(define.TUTORIAL_OBJECT_NAME).GetComponent<TutorialMypageController>().Evolution2TutorialInit();
		SetClickWork(TabBtn.GetComponent<MenuTabBtnObjectView>().MoveTab,false);
		SetClickWork(TabBtn.GetComponent<MenuTabBtnObjectView>().BattleTab,false);
		SetClickWork(TabBtn.GetComponent<MenuTabBtnObjectView>().AchievementTab,false);
	}

	/// <summary>
	/// Called from GrowthTabLayerInit. It passes false to SetClickWork for the growth tab, removes
	/// the step 2 guide and starts step 3.
	/// </summary>
	void TutorialEvolution2Controller(){
		SetClickWork(TabBtn.GetComponent<MenuTabBtnObjectView>().GrowthTab,false);
		if(null != GameObject.Find(define.TUTORIAL_OBJECT_NAME+"/Tutorial_Evolution_2")){
			Destroy(GameObject.Find(define.TUTORIAL_OBJECT_NAME+"/Tutorial_Evolution_2").gameObject);
		}
		GameObject.Find(define.TUTORIAL_OBJECT_NAME).GetComponent<TutorialMypageController>().Evolution3TutorialInit();
	}

	/// <summary>
	/// Called on the first evolution tab entry. It advances the tutorial number to EVOLUTION_1, and
	/// TutorialLvUp runs when step 4 ends.
	/// </summary>
	void TutorialEvolution3Controller(){
		if(null != GameObject.Find(define.TUTORIAL_OBJECT_NAME+"/Tutorial_Evolution_3")){
			Destroy(GameObject.Find(define.TUTORIAL_OBJECT_NAME+"/Tutorial_Evolution_3").gameObject);
		}

		SetClickWork(GrowthTab.GetComponent<GrowthTabObjectView>().GrowTab,false);
		s_model.SetTutorialNo(TutorialMypageModel.TUTORIAL_EVOLUTION_1);
		GameObject.Find(define.TUTORIAL_OBJECT_NAME).GetComponent<TutorialMypageController>().Evolution4TutorialInit();
		GameObject.Find(define.TUTORIAL_OBJECT_NAME).GetComponent<TutorialMypageController>().tutorial_evolution4_end = TutorialLvUp;
	}

	/// <summary>
	/// Reached when TutorialLvUp re-enters the evolution tab. It advances the tutorial number to
	/// EVOLUTION_2 and starts step 5.
	/// </summary>
	void TutorialEvolution4Controller(){
		SetClickWork(GrowthTab.GetComponent<GrowthTabObjectView>().EvolutionTab,false);
		s_model.SetTutorialNo(TutorialMypageModel.TUTORIAL_EVOLUTION_2);
		GameObject.Find(define.TUTORIAL_OBJECT_NAME).GetComponent<TutorialMypageController>().Evolution5TutorialInit();
	}
	
	/// <summary>
	/// Reached on the evolution tab entry after the tutorial evolution. When step 6 ends,
	/// TutorialEndController finishes the tutorial.
	/// </summary>
	void TutorialEvolution5Controller(){
		GameObject.Find(define.TUTORIAL_OBJECT_NAME).GetComponent<TutorialMypageController>().Evolution6TutorialInit();
		GameObject.Find(define.TUTORIAL_OBJECT_NAME).GetComponent<TutorialMypageController>().tutorial_evolution6_end = TutorialEndController;
	}

	/// <summary>
	/// Calls SetLvMax on the tutorial object's model, refreshes the status, and re-enters the
	/// evolution tab, which now takes the EVOLUTION_1 branch.
	/// </summary>
	void TutorialLvUp(){
		GameObject.Find(define.TUTORIAL_OBJECT_NAME).GetComponent<TutorialMypageModel>().SetLvMax();
		Blackbord.GetComponent<PetMiniBlackBordObjectView>().SetPetStatus();
		EvolutionTabLayerInit();
	}
	
	void TutorialEndController(){
		// The tutorial reward sets mana to 5 rather than adding to it, then sends that value to
		// the server.
		s_model.SetMana(5);
		Client.GetInstance().UpdateMana(s_model.GetUserId().ToString(),s_model.GetMana().ToString(), UpdateManaSuccess);
	}
	
	public void UpdateManaSuccess(IDictionary response){
		// On "NG" nothing happens, so the tutorial stays unfinished. On success the clear flag is
		// set and saved before the Loading scene is loaded.
		if((string)response["status"]=="NG"){
		}else{
			s_model.SetTutorialClearFlg(true);
			s_model.SaveAllData();
			Application.LoadLevel("Loading");
		}
	}
}
