/*
 * Runs one battle as a chain of callbacks. Init builds the enemy data, the pet and the stage, and
 * the fall-in animation counts landed enemies before turns begin. Turns then alternate between the
 * pet (dice button, roll, enemy choice, attack) and the enemies (one combined attack on the pet).
 * Views report back through delegates assigned here, so each step starts only when the previous
 * animation ends. Battle values live in BattleModel; this class keeps only the stage object and
 * the landing counter. After each action CheckBattleEndController starts the other side's turn or
 * shows the result, and the final animation returns that result to AdventureController.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// バトル画面のコントローラークラスです。
/// 冒険中に出会った敵（マップの敵1～3体、またはゴールのボス）とバトルダイスで戦い、
/// 勝ち・引き分け・負けの結果を冒険画面に返します。
/// </summary>
public class BattleController : CommonController
{
	//演出・ボタンを置くレイヤー
	public GameObject UIObject;
	//敵キャラが向くカメラ
	public GameObject BattleCamera;
	//ペットのステータス表示
	public GameObject CharaStatusObject;
	//敵キャラのステータス表示
	public GameObject EnemyStatusObject;
	//攻撃する敵を選ぶタッチ（左・中央・右）
	public GameObject EnemyTouchLeft;
	public GameObject EnemyTouchCenter;
	public GameObject EnemyTouchRight;

	//敵キャラを乗せるタイル（回転する土台）
	private GameObject o_Stage;
	//落下演出が終わった敵の数
	private int fall_enemy_count;
	/// <summary>
	/// Every battle value read or written below goes through this model: enemy data and objects,
	/// pet data, target, dice outcome, turn count and result.
	/// </summary>
	private BattleModel s_model;
	private SoundManager s_soundManager;

	/// <summary>
	/// 画面オブジェクトの初期化を行います。
	/// </summary>
	private void Awake()
	{
		s_model = GetComponent<BattleModel>();
		s_soundManager = SoundManager.GetInstance();

		// All three touch areas share one handler, which takes a position argument and decides
		// from it whether the stage must rotate.
		EnemyTouchLeft.GetComponent<SelectEnemyTouchObjectView>().func = SelectEnemyController;
		EnemyTouchCenter.GetComponent<SelectEnemyTouchObjectView>().func = SelectEnemyController;
		EnemyTouchRight.GetComponent<SelectEnemyTouchObjectView>().func = SelectEnemyController;
	}

	/// <summary>
	/// シーン固有の初期化処理を行います。
	/// </summary>
	public void Init()
	{
		EasyAnalytics.Instance.sendView("Scene_Battle");
		s_soundManager.playBGM(define.BGM_BATTLE);

		s_model.Init();

		//対戦データが無ければ作る（ボスのマスはボス、それ以外はマップの敵）
		int group_id = s_model.GetBattleEnemyGroupID();
		// Data is created only when the model has none for this group id, so any existing data for
		// the group is kept as it is.
		if(!s_model.HasEnemyGroupID(group_id))
		{
			// Group ids at or above BOSS_ENEMY_ID build the boss. Lower ids build map enemies,
			// with their number taken from CalculationEnemyCount.
			if(define.BOSS_ENEMY_ID <= group_id)
			{
				s_model.SetBossEnemyInfo(group_id);
			}
			else
			{
				s_model.SetEnemyInfo(group_id, s_model.CalculationEnemyCount());
			}
		}

		//先頭の敵を中央に置く
		s_model.SetTargetEnemyNo(s_model.GetAllEnemyInfo(group_id)[0].no);

		//敵を選ぶタッチは禁止
		SetEnemyTouchWork(false);

		//ペットを作る
		CreateCharaController();
		//タイルと敵キャラを作り、落下演出を始める
		CreateStageController();

		// Both status panels are filled right away, while the fall animation is still running.
		SetCharaStatus();
		SetEnemyStatus();
	}

	#region 戦闘の準備
	/// <summary>
	/// ペットのキャラクターを作ります。
	/// </summary>
	private void CreateCharaController()
	{
		int kind = s_model.GetPetKindByUniqueID(s_model.GetPlayPetUniqueID());

		CharaObjectFactory factory = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory>();
		GameObject o_chara = factory.GetCharaObject(kind);
		GameObject o_face = factory.GetCharaDamageFaceObject(kind);
		// The damage face is parented under the chara so it moves with it. The chara is parented
		// under this object, so destroying the battle object at the end also removes it.
		o_face.transform.parent = o_chara.transform;
		o_chara.transform.parent = this.transform;

		o_chara.AddComponent<BattleCharaObjectView>();
		o_chara.GetComponent<BattleCharaObjectView>().SetCharaTransform();
		o_chara.GetComponent<BattleCharaObjectView>().DisplayNormalFace();
		// move_to_enemy fires when the attack reaches the enemy, and that is when damage is
		// applied. anim_complete fires when the whole animation ends and leads to defeat checks
		// and the end of the pet's turn.
		o_chara.GetComponent<BattleCharaObjectView>().move_to_enemy = PetAttackHitController;
		o_chara.GetComponent<BattleCharaObjectView>().anim_complete = PetAttackEndController;
		s_model.SetPlayCharaObject(o_chara);
	}

	/// <summary>
	/// タイルと敵キャラを作り、上から落とす演出を始めます。
	/// </summary>
	private void CreateStageController()
	{
		o_Stage = GetComponent<BattleObjectFactory>().CreateBattleStartLayerObject();
		o_Stage.transform.parent = this.transform;
		o_Stage.GetComponent<EnemyRotateObjectView>().SetInitRotate();

		foreach(BattleEnemyData data in s_model.GetAllEnemyInfo(s_model.GetBattleEnemyGroupID()))
		{
			CreateEnemyController(data);
		}

		// Reset before the animation starts, because FallEnemyEnd counts up from here to the
		// number of enemy objects.
		fall_enemy_count = 0;
		o_Stage.GetComponent<BattleStartAnimObjectView>().SetModelScript(s_model);
		o_Stage.GetComponent<BattleStartAnimObjectView>().fall_tile_end = FallTileEnd;
		o_Stage.GetComponent<BattleStartAnimObjectView>().fall_enemy_end = FallEnemyEnd;
		o_Stage.GetComponent<BattleStartAnimObjectView>().SetAnimPostion();
		o_Stage.GetComponent<BattleStartAnimObjectView>().StartAnimation();
	}

	/// <summary>
	/// 敵キャラを作り、位置（左・中央・右）のタイルに乗せます。
	/// </summary>
	private void CreateEnemyController(BattleEnemyData data)
	{
		CharaObjectFactory factory = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory>();
		GameObject o_enemy = factory.GetCharaObject(data.kind);
		GameObject o_face = factory.GetCharaDamageFaceObject(data.kind);
		o_face.transform.parent = o_enemy.transform;
		// Enemies are children of the stage, so rotating the stage carries them along with it.
		o_enemy.transform.parent = o_Stage.transform;

		o_enemy.AddComponent<BattleEnemyObjectView>();
		// The enemy is placed at the world position of the tile for its model position, and the
		// view is given BattleCamera.
		o_enemy.GetComponent<BattleEnemyObjectView>().SetBattleEnemyTransform(GetTileObject(s_model.GetEnemyPosition(data.no)).transform.position, BattleCamera);
		o_enemy.GetComponent<BattleEnemyObjectView>().DisplayNormalFace();
		o_enemy.GetComponent<BattleEnemyObjectView>().move_to_chara = EnemyAttackHitController;
		o_enemy.GetComponent<BattleEnemyObjectView>().anim_complete = EnemyAttackEndController;
		s_model.SetEnemyObject(data.no, o_enemy);
	}

	/// <summary>
	/// 位置（左・中央・右）のタイルを取得します。
	/// </summary>
	private GameObject GetTileObject(int position)
	{
		// LEFT maps to Tile_1 and RIGHT to Tile_3. Any other value, CENTER included, maps to
		// Tile_2.
		if(define.LEFT == position)
		{
			return o_Stage.GetComponent<BattleStartAnimObjectView>().Tile_1;
		}
		else if(define.RIGHT == position)
		{
			return o_Stage.GetComponent<BattleStartAnimObjectView>().Tile_3;
		}
		return o_Stage.GetComponent<BattleStartAnimObjectView>().Tile_2;
	}

	/// <summary>
	/// タイルの落下演出終了時のコールバック（敵の落下はビューが続けて行います）。
	/// </summary>
	private void FallTileEnd(int no)
	{
	}

	/// <summary>
	/// 敵キャラの落下演出終了時のコールバック。全員が降りたら戦闘を始めます。
	/// </summary>
	private void FallEnemyEnd(int no)
	{
		s_soundManager.playSE(define.SE_ENEMY_APPEARANCE);

		fall_enemy_count++;
		// The battle starts once, when the counter equals the number of enemy objects. With three
		// enemies, the third landing starts it.
		if(s_model.GetAllEnemyObject().Count == fall_enemy_count)
		{
			StartCoroutine(AdjustBattleStart());
		}
	}

	/// <summary>
	/// 戦闘開始のタイミング調整。オーナースキルでステータスが変わる場合はポップアップで知らせます。
	/// </summary>
	private IEnumerator AdjustBattleStart()
	{
		// A half-second pause after the last enemy lands, before anything else happens.
		yield return new WaitForSeconds(0.5f);

		// If owner-skill stats changed, the first turn waits until the popup is clicked. Otherwise
		// it starts now, with the side given by GetBattingFirst.
		if(RefrectOwnerSkillStatusChange())
		{
			SetCharaStatus();
			DisplayOwnerSkillRefrectPopUp();
		}
		else
		{
			TurnStartController(s_model.GetBattingFirst());
		}
	}

	/// <summary>
	/// オーナースキルの能力上昇をペットのステータスに反映させます。
	/// 戻り値　true:反映した false:反映していない
	/// </summary>
	private bool RefrectOwnerSkillStatusChange()
	{
		// With no owner-skill turn count left, nothing is applied and the method returns false.
		if(!s_model.HasOwnerSkillTurnCount())
		{
			return false;
		}

		bool is_set = false;
		Dictionary<int, int> skill_effect = s_model.GetOwnerSkillEffect(s_model.GetPlayOwnerKind());
		// Each effect key is applied only if the model reports it as a status change. The result
		// is true when at least one SetOwnerSkillWithStatusChange call returned true.
		foreach(int key in skill_effect.Keys)
		{
			if(!s_model.HasOwnerSkillWithStatusChange(key))
			{
				continue;
			}

			if(s_model.SetOwnerSkillWithStatusChange(key, skill_effect[key]))
			{
				is_set = true;
			}
		}

		return is_set;
	}

	/// <summary>
	/// オーナースキルが反映されたことを知らせるポップアップを表示します。
	/// </summary>
	private void DisplayOwnerSkillRefrectPopUp()
	{
		Dictionary<int, string> dictionary = ReadXml.ReadOwnerSkillRefrectText();

		s_soundManager.playSE(define.SE_POPUP, 1.0f);

		GameObject o_popup = GetComponent<BattleObjectFactory>().CreatePopUpObject();
		o_popup.transform.parent = UIObject.transform;
		// Clicks stay off until the popup's display animation finishes, when PopUpDisplayComplete
		// turns them back on.
		SetClickWork(o_popup, false);
		o_popup.GetComponent<PopupObjectView>().SetContentRefrectOwnerSkill(dictionary[1], s_model.GetOwnerSkillName(s_model.GetPlayOwnerKind()), s_model.GetOwnerSkillEffect(s_model.GetPlayOwnerKind()));
		o_popup.GetComponent<PopupObjectView>().AnimationDisplayPopUp();
		o_popup.GetComponent<PopupObjectView>().display_complete = PopUpDisplayComplete;
		o_popup.GetComponent<PopupObjectView>().click_popup = OwnerSkillPopUpClick;
	}

	private void PopUpDisplayComplete(GameObject obj)
	{
		SetClickWork(obj, true);
	}

	private void OwnerSkillPopUpClick(GameObject obj)
	{
		s_soundManager.playSE(define.SE_CANCEL);
		// The popup click is disabled before the turn starts, so one popup leads to exactly one
		// first turn.
		SetClickWork(obj, false);

		TurnStartController(s_model.GetBattingFirst());
	}
	#endregion

	#region ターンの開始
	/// <summary>
	/// ターン開始の演出を表示します。
	/// </summary>
	private void TurnStartController(int turn)
	{
		CharaObjectFactory factory = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<CharaObjectFactory>();
		GameObject o_turn;
		GameObject o_chara;

		// TURN_PET shows the pet on the banner. Any other value shows the current target enemy.
		if(define.TURN_PET == turn)
		{
			o_turn = GetComponent<BattleObjectFactory>().CreatePetTurnSSObject();
			o_chara = factory.GetCharaObject(s_model.GetPetKindByUniqueID(s_model.GetPlayPetUniqueID()));
		}
		else
		{
			o_turn = GetComponent<BattleObjectFactory>().CreateEnemyTurnSSObject();
			o_chara = factory.GetCharaObject(s_model.GetEnemyKind(s_model.GetBattleEnemyGroupID(), s_model.GetTargetEnemyNo()));
		}

		s_soundManager.playSE(define.SE_BATTLE_TURN);

		o_turn.transform.parent = UIObject.transform;
		o_turn.GetComponent<BattleTurnObjectView>().turn = turn;
		o_turn.GetComponent<BattleTurnObjectView>().SetTransformAndCharaObj(o_chara, s_model);
		o_turn.GetComponent<BattleTurnObjectView>().func = TurnStartEndController;
		// When the banner animation ends, TurnStartEndController is called with a turn value and
		// picks the pet or enemy path.
		o_turn.GetComponent<BattleTurnObjectView>().AnimationInStartTurnStart(1);
	}

	/// <summary>
	/// ターン開始の演出終了時のコールバック。
	/// </summary>
	private void TurnStartEndController(int turn)
	{
		if(define.TURN_PET == turn)
		{
			//チュートリアル処理：バトルダイスの説明
			if(!s_model.GetTutorialClearFlg() &&
			   0 == s_model.GetTurnCount())
			{
				// During the first turn (turn count 0) of an uncleared tutorial, the dice button
				// is created only by the tutorial's end callback, and this method returns early.
				GameObject.Find(define.TUTORIAL_OBJECT_NAME).GetComponent<TutorialMypageController>().tutorial_adventure12_end = CreateBattleDiceBtnController;
				GameObject.Find(define.TUTORIAL_OBJECT_NAME).GetComponent<TutorialMypageController>().Adventure12TutoriaiInit();
				return;
			}

			CreateBattleDiceBtnController();
		}
		else
		{
			// The enemy side skips the dice and attacks at once.
			EnemyAttackController();
		}
	}
	#endregion

	#region バトルダイス
	/// <summary>
	/// バトルダイスを振るボタンを表示します。
	/// </summary>
	private void CreateBattleDiceBtnController()
	{
		GameObject o_dice_btn = GetComponent<BattleObjectFactory>().CreateShakingDiceBtnObject();
		o_dice_btn.name = "BattleDiceBtn";
		o_dice_btn.transform.parent = UIObject.transform;
		// The button starts unclickable. display_comp is SetClickWork, which the view calls once
		// the button is shown.
		SetClickWork(o_dice_btn, false);

		o_dice_btn.GetComponent<DiceBtnObjectView>().DisplayBtn(0.0f);
		o_dice_btn.GetComponent<DiceBtnObjectView>().display_comp = SetClickWork;
		o_dice_btn.GetComponent<DiceBtnObjectView>().click_btn = ClickDice;
		// dice_complete leads into DiceController, which creates the rolling dice. dice_btn_cancel
		// only plays sounds.
		o_dice_btn.GetComponent<DiceBtnObjectView>().dice_complete = DiceController;
		o_dice_btn.GetComponent<DiceBtnObjectView>().dice_btn_cancel = PlayDiceBtnCancelSE;
	}

	private void PlayDiceBtnCancelSE()
	{
		s_soundManager.playSE(define.SE_DICEBTN_CANCEL);
		s_soundManager.playSE(define.SE_DICEBTN_CANCEL, 0.2f);
		s_soundManager.playSE(define.SE_DICEBTN_CANCEL, 0.3f);
	}

	//ダイスボタンを押した際の動き
	private void ClickDice(GameObject obj, bool flg, int kind)
	{
		s_soundManager.playSE(define.SE_DICEBTN);
		s_soundManager.playSE(define.SE_DICE, 1.2f);

		// The button's clickability follows the flag that the view passes in.
		this.SetClickWork(obj, flg);
	}

	/// <summary>
	/// バトルダイスを振ります。
	/// </summary>
	private void DiceController()
	{
		GameObject shaking_dice = GetComponent<BattleObjectFactory>().CreateShakingDiceAllObject();
		shaking_dice.transform.parent = this.transform;
		shaking_dice.GetComponent<ShakingBattleDiceAllItemObjectView>().SetDiceSurface();
		shaking_dice.GetComponent<ShakingBattleDiceAllItemObjectView>().Dice_1.GetComponent<DiceObjectView>().func = DisplayDiceEffect;
		shaking_dice.GetComponent<ShakingBattleDiceAllItemObjectView>().Dice_2.GetComponent<DiceObjectView>().func = DisplayDiceEffect;
		// decision_value stores the rolled faces in the model through SetDiceSkill. The attack
		// code later reads the skill kind and level back from the model.
		shaking_dice.GetComponent<ShakingBattleDiceAllItemObjectView>().decision_value = SetDiceValue;
		shaking_dice.GetComponent<ShakingBattleDiceAllItemObjectView>().shaking_dice_complete = DisplayDiceResultController;
		shaking_dice.GetComponent<ShakingBattleDiceAllItemObjectView>().SetDiceMoveing();
	}

	//出た目を確定する
	private void SetDiceValue(int dice_1, int dice_2)
	{
		s_model.SetDiceSkill(dice_1, dice_2);
	}

	//さいころの目が表示されたときはエフェクトを表示
	private void DisplayDiceEffect(GameObject obj, int dice_no)
	{
		GameObject effect = GetComponent<BattleObjectFactory>().CreateDiceEffectObject();
		effect.transform.parent = obj.transform;
		effect.transform.position = obj.transform.position;

		// The lifetime is the emission duration plus the particle start lifetime, so particles
		// emitted at the very end still finish before removal.
		Destroy(effect, effect.particleSystem.duration + effect.particleSystem.startLifetime);
	}

	/// <summary>
	/// サイコロの結果（属性・レベルと攻撃の種類）を表示します。
	/// </summary>
	private void DisplayDiceResultController()
	{
		GameObject o_result = GetComponent<BattleObjectFactory>().CreateDiceResultObject();
		o_result.transform.parent = UIObject.transform;
		o_result.GetComponent<BattleDiceResultObjectView>().SetResultSkillInfo();
		o_result.GetComponent<BattleDiceResultObjectView>().MoveObject();

		// Enemy selection starts on a timer here, not from a callback of the result view.
		StartCoroutine(AdjustSelectEnemy());
	}

	//結果の表示が終わってから敵を選ばせる
	private IEnumerator AdjustSelectEnemy()
	{
		// Waits 1.7 seconds for the dice result display to play before selection begins.
		yield return new WaitForSeconds(1.7f);

		//チュートリアル処理：攻撃する敵の選び方の説明
		if(!s_model.GetTutorialClearFlg() &&
		   0 == s_model.GetTurnCount())
		{
			// In the first turn of an uncleared tutorial, selection is enabled only by the
			// tutorial's end callback. The coroutine stops here.
			GameObject.Find(define.TUTORIAL_OBJECT_NAME).GetComponent<TutorialMypageController>().tutorial_adventure13_end = SelectEnemyStartController;
			GameObject.Find(define.TUTORIAL_OBJECT_NAME).GetComponent<TutorialMypageController>().Adventure13TutoriaiInit();
			yield break;
		}

		SelectEnemyStartController();
	}
	#endregion

	#region 攻撃する敵の選択
	/// <summary>
	/// 敵のいる位置のタッチを許可します。
	/// </summary>
	private void SelectEnemyStartController()
	{
		SetEnemyTouchWork(true);
	}

	/// <summary>
	/// 攻撃する敵を選ぶタッチの可・不可を切り替えます（敵のいない位置は常に不可）。
	/// </summary>
	private void SetEnemyTouchWork(bool flg)
	{
		// A touch stays off at an empty position even when flg is true. For example, after the
		// left enemy is destroyed, the left touch stays disabled.
		GameObject[] touch_list = { EnemyTouchLeft, EnemyTouchCenter, EnemyTouchRight };
		foreach(GameObject touch in touch_list)
		{
			int enemy_no = s_model.GetEnemyNoInPosition(touch.GetComponent<SelectEnemyTouchObjectView>().pos_no);
			SetClickWork(touch, flg && s_model.HasEnemyNo(s_model.GetBattleEnemyGroupID(), enemy_no));
		}
	}

	/// <summary>
	/// 攻撃する敵が選ばれた時のコールバック。左右の敵なら中央まで回してから攻撃します。
	/// </summary>
	private void SelectEnemyController(int position)
	{
		s_soundManager.playSE(define.SE_BTN);
		// Touch is turned off at once, so no second enemy can be chosen while the attack runs.
		SetEnemyTouchWork(false);

		// The center enemy is already the target, so the attack starts without rotating.
		if(define.CENTER == position)
		{
			PetAttackController();
			return;
		}

		int enemy_no = s_model.GetEnemyNoInPosition(position);
		// The callback is set before rotating so that PetAttackController runs when the rotation
		// ends. The target becomes the enemy at the touched position.
		o_Stage.GetComponent<EnemyRotateObjectView>().func = PetAttackController;
		o_Stage.GetComponent<EnemyRotateObjectView>().RotateSelectEnemy(position);
		s_model.SetTargetEnemyNo(enemy_no);
	}
	#endregion

	#region ペットの攻撃
	/// <summary>
	/// ペットの攻撃演出を始めます。
	/// </summary>
	private void PetAttackController()
	{
		SetEnemyStatus();
		s_model.GetPlayCharaObject().GetComponent<BattleCharaObjectView>().AttackAnimtionStart();
	}

	/// <summary>
	/// ペットの攻撃が敵に届いた時のコールバック。ダメージと回復・吸収を計算します。
	/// </summary>
	private void PetAttackHitController()
	{
		// Attack type comes from battle dice 2, attribute from battle dice 1 and level from
		// GetDependDiceLv. All of these were stored by SetDiceValue.
		int attack_kind = s_model.GetDependDiceSkillKind(define.DICE_KIND_BATTLE_2);
		int attribute = GetAttackAttribute();
		int lv = s_model.GetDependDiceLv();
		PlayCharaData chara = s_model.GetPlayCharaInfo();
		int total_damage = 0;

		foreach(BattleEnemyData data in s_model.GetAllEnemyInfo(s_model.GetBattleEnemyGroupID()))
		{
			//全体攻撃以外は選んだ敵だけ
			if(define.BATTLE_DICE2_WHOLE != attack_kind &&
			   s_model.GetTargetEnemyNo() != data.no)
			{
				// Only BATTLE_DICE2_WHOLE hits every enemy. Every other kind skips all but the
				// current target.
				continue;
			}

			// Damage is computed per enemy from that enemy's defence and attribute, then summed
			// into total_damage for absorb.
			int damage = s_model.CalculationCharaAttackDamage(chara.power, attribute, lv, data.defence, data.attribute, attack_kind);
			s_model.SetEnemyDamageHP(data.no, damage);
			total_damage += damage;

			GameObject o_enemy = s_model.GetEnemyObject(data.no);
			// BATTLE_DICE2_SUKA gets the miss effect and sound, but its damage is still computed,
			// applied and shown like any other kind.
			DisplayAttackAnim(o_enemy, define.BATTLE_DICE2_SUKA == attack_kind);
			DisplayDamageCount(GetComponent<BattleObjectFactory>().CreateDamageCountObject(), damage, GetCountPosition(s_model.GetEnemyPosition(data.no)));
			o_enemy.GetComponent<BattleEnemyObjectView>().DisplayDamageFace();
		}

		if(define.BATTLE_DICE2_SUKA == attack_kind)
		{
			s_soundManager.playSE(define.SE_SUKA);
		}
		else
		{
			s_soundManager.playSE(define.SE_ATTACK);
		}

		//回復
		if(define.BATTLE_DICE2_RECOVER == attack_kind)
		{
			// Recovery is computed from the pet's max HP, the attack attribute, the pet's
			// attribute and the level. It does not depend on the damage dealt.
			int recover = s_model.CalculationCharaRecover(chara.hp_max, attribute, chara.attribute, lv);
			s_model.SetCharaRecoverHP(recover);
			DisplayRecoverController(GetComponent<BattleObjectFactory>().CreateRecoverEffectObject(), recover);
		}
		//吸収
		else if(define.BATTLE_DICE2_ABSORB == attack_kind)
		{
			// Absorb heals by the damage dealt. Absorb hits only the target, so dealing 12 damage
			// heals 12.
			s_model.SetCharaRecoverHP(total_damage);
			DisplayRecoverController(GetComponent<BattleObjectFactory>().CreateAbsorbEffectObject(), total_damage);
		}

		SetCharaStatus();
		SetEnemyStatus();
	}

	/// <summary>
	/// 攻撃ダイス（バトルダイス1）の属性を、敵キャラと同じ属性の値で取得します。
	/// </summary>
	private int GetAttackAttribute()
	{
		// The dice 1 skill kind is multiplied by ten before it is compared with the
		// BATTLE_DICE1_SKILL constants. Any unmatched value gives ATTRIBUTE_NONE.
		int skill_kind = s_model.GetDependDiceSkillKind(define.DICE_KIND_BATTLE_1) * 10;

		if(define.BATTLE_DICE1_SKILL_THUNDER == skill_kind)
		{
			return define.ATTRIBUTE_THUNDER;
		}
		else if(define.BATTLE_DICE1_SKILL_GREEN == skill_kind)
		{
			return define.ATTRIBUTE_GREEN;
		}
		else if(define.BATTLE_DICE1_SKILL_WATER == skill_kind)
		{
			return define.ATTRIBUTE_WATER;
		}
		else if(define.BATTLE_DICE1_SKILL_FIRE == skill_kind)
		{
			return define.ATTRIBUTE_FIRE;
		}
		return define.ATTRIBUTE_NONE;
	}

	/// <summary>
	/// ペットの攻撃演出終了時のコールバック。HPの無くなった敵を倒します。
	/// </summary>
	private void PetAttackEndController()
	{
		bool target_destroy = false;

		// The loop runs over a copy of the list, so it is not disturbed if SetEnemyDestroy changes
		// the model's list.
		foreach(BattleEnemyData data in new List<BattleEnemyData>(s_model.GetAllEnemyInfo(s_model.GetBattleEnemyGroupID())))
		{
			// Enemies with HP above zero return to their normal face. Those at zero or below are
			// destroyed.
			if(0 < data.hp)
			{
				s_model.GetEnemyObject(data.no).GetComponent<BattleEnemyObjectView>().DisplayNormalFace();
				continue;
			}

			if(s_model.GetTargetEnemyNo() == data.no)
			{
				target_destroy = true;
			}
			DestroyEnemyController(data);
		}

		//中央の敵を倒したら残った敵を中央に回す
		if(target_destroy && 0 < s_model.GetBattleEnemyCount())
		{
			// The first remaining enemy becomes the new target. The stage rotates it to the
			// center, and the pet's turn ends when that rotation finishes.
			int enemy_no = s_model.GetAllEnemyInfo(s_model.GetBattleEnemyGroupID())[0].no;
			int position = s_model.GetEnemyPosition(enemy_no);
			s_model.SetTargetEnemyNo(enemy_no);

			o_Stage.GetComponent<EnemyRotateObjectView>().func = PetTurnEndController;
			o_Stage.GetComponent<EnemyRotateObjectView>().RotateSelectEnemy(position);
			return;
		}

		// If the target survived or no enemy is left, the turn ends without rotating.
		PetTurnEndController();
	}

	/// <summary>
	/// 敵を倒します。倒した敵は冒険の記録に残します。
	/// </summary>
	private void DestroyEnemyController(BattleEnemyData data)
	{
		s_soundManager.playSE(define.SE_DEFEAT_ENEMY);

		GameObject o_enemy = s_model.GetEnemyObject(data.no);
		GameObject o_effect = GetComponent<BattleObjectFactory>().CreateEnemyDestroyEffectObject();
		o_effect.transform.parent = this.transform;
		o_effect.transform.position = o_enemy.transform.position;
		// The effect object is removed once its particles have finished, using the same lifetime
		// rule as the dice effect.
		Destroy(o_effect, o_effect.particleSystem.duration + o_effect.particleSystem.startLifetime);

		o_enemy.GetComponent<BattleEnemyObjectView>().DestroyObject();

		// The kind is recorded as defeated before the enemy number is removed from the battle.
		s_model.SetDefeatEnemy(data.kind);
		s_model.SetEnemyDestroy(data.no);
	}

	//ペットのターン終了
	private void PetTurnEndController()
	{
		SetEnemyStatus();
		// Hands over to the enemies, unless CheckBattleEndController finds that the battle has
		// ended.
		CheckBattleEndController(define.TURN_ENEMY);
	}
	#endregion

	#region 敵の攻撃
	/// <summary>
	/// 敵の攻撃を始めます。左右の敵は中央の敵に力を送り、中央の敵が攻撃します。
	/// </summary>
	private void EnemyAttackController()
	{
		// Only the target enemy plays an attack animation. Every other enemy object sends a power
		// effect from its position to the target.
		GameObject o_target = s_model.GetEnemyObject(s_model.GetTargetEnemyNo());

		foreach(int enemy_no in s_model.GetAllEnemyObject().Keys)
		{
			if(s_model.GetTargetEnemyNo() == enemy_no)
			{
				continue;
			}

			GameObject o_power = GetComponent<BattleObjectFactory>().CreateEnemyPowerObject();
			o_power.transform.parent = this.transform;
			o_power.GetComponent<EnemyPowerObjectView>().SetTransform(s_model.GetEnemyObject(enemy_no).transform.position);
			o_power.GetComponent<EnemyPowerObjectView>().MovePowerAnim(o_target.transform.position);
		}

		o_target.GetComponent<BattleEnemyObjectView>().AttackAnimtionStart();
	}

	/// <summary>
	/// 敵の攻撃がペットに届いた時のコールバック。全ての敵の攻撃を計算します。
	/// </summary>
	private void EnemyAttackHitController()
	{
		PlayCharaData chara = s_model.GetPlayCharaInfo();
		int damage = 0;

		foreach(BattleEnemyData data in s_model.GetAllEnemyInfo(s_model.GetBattleEnemyGroupID()))
		{
			// The damage of every remaining enemy is summed into one hit. Enemies dealing 5, 7 and
			// 3 give 15, shown as a single number.
			damage += s_model.CalculationEnemyAttackDamage(data.power, data.attribute, chara.defence, chara.attribute);
		}
		s_model.SetCharaDamageHP(damage);

		s_soundManager.playSE(define.SE_ATTACK);

		GameObject o_chara = s_model.GetPlayCharaObject();
		DisplayAttackAnim(o_chara, false);
		DisplayDamageCount(GetComponent<BattleObjectFactory>().CreateDamageCountObject(), damage, GetCharaCountPosition());
		o_chara.GetComponent<BattleCharaObjectView>().DisplayDamageFace();

		SetCharaStatus();
	}

	/// <summary>
	/// 敵の攻撃演出終了時のコールバック。
	/// </summary>
	private void EnemyAttackEndController()
	{
		// A pet with no HP keeps its damage face.
		if(0 < s_model.GetPlayCharaInfo().hp)
		{
			s_model.GetPlayCharaObject().GetComponent<BattleCharaObjectView>().DisplayNormalFace();
		}

		CheckBattleEndController(define.TURN_PET);
	}
	#endregion

	#region 攻撃の演出
	/// <summary>
	/// 攻撃のエフェクトを対象の位置に表示します。
	/// </summary>
	private void DisplayAttackAnim(GameObject target, bool suka)
	{
		GameObject o_anim;
		if(suka)
		{
			o_anim = GetComponent<BattleObjectFactory>().CreateSukaAttackAnimObject();
		}
		else
		{
			o_anim = GetComponent<BattleObjectFactory>().CreateAttackAnimObject();
		}
		o_anim.transform.parent = this.transform;
		o_anim.GetComponent<AttackAnimObjectView>().SetAnimTransform(target.transform.position, target.transform.localScale);

		// The attack effect object is removed after one second.
		Destroy(o_anim, 1.0f);
	}

	/// <summary>
	/// ダメージ・回復の値を表示します。
	/// </summary>
	private void DisplayDamageCount(GameObject o_count, int value, Vector3 pos)
	{
		o_count.transform.parent = UIObject.transform;
		o_count.GetComponent<AttackCountObjectView>().Setvalue(value);
		o_count.GetComponent<AttackCountObjectView>().SetTransform(pos);
	}

	/// <summary>
	/// 回復・吸収のエフェクトと回復値をペットに表示します。
	/// </summary>
	private void DisplayRecoverController(GameObject o_effect, int value)
	{
		s_soundManager.playSE(define.SE_RECOVER);

		o_effect.transform.parent = this.transform;
		o_effect.transform.position = s_model.GetPlayCharaObject().transform.position;
		Destroy(o_effect, o_effect.particleSystem.duration + o_effect.particleSystem.startLifetime);

		// The recovered amount uses the recover counter object, shown at the pet's number
		// position.
		DisplayDamageCount(GetComponent<BattleObjectFactory>().CreateRecoverCountObject(), value, GetCharaCountPosition());
	}

	//敵の位置（左・中央・右）の数値の表示位置
	private Vector3 GetCountPosition(int position)
	{
		if(define.LEFT == position)
		{
			// Left and right numbers sit 200 units to either side of the center. All enemy numbers
			// are 200 units up.
			return new Vector3(-200f, 200f, -5f);
		}
		else if(define.RIGHT == position)
		{
			return new Vector3(200f, 200f, -5f);
		}
		return new Vector3(0f, 200f, -5f);
	}

	//ペットの数値の表示位置
	private Vector3 GetCharaCountPosition()
	{
		// Pet numbers appear at y -150, below the enemy numbers.
		return new Vector3(0f, -150f, -5f);
	}
	#endregion

	#region ステータス表示
	/// <summary>
	/// ペットのステータスを表示します。
	/// </summary>
	private void SetCharaStatus()
	{
		PlayCharaData data = s_model.GetPlayCharaInfo();
		CharaStatusObject.GetComponent<CharaStatusObjectView>().SetCharaInfo(data.attribute, data.hp, data.hp_max, s_model.GetHPMeterValue(data.hp, data.hp_max), data.name);
	}

	/// <summary>
	/// 敵キャラのステータスを位置（中央・左・右）ごとに表示します。いない位置は表示しません。
	/// </summary>
	private void SetEnemyStatus()
	{
		int group_id = s_model.GetBattleEnemyGroupID();
		EnemyStatusObjectView view = EnemyStatusObject.GetComponent<EnemyStatusObjectView>();

		int center_no = s_model.GetEnemyNoInPosition(define.CENTER);
		// The center panel has no SetActive toggle here. It is only refilled when an enemy stands
		// at the center.
		if(s_model.HasEnemyNo(group_id, center_no))
		{
			BattleEnemyData data = s_model.GetEnemyInfo(group_id, center_no);
			view.SetCenterEnemyInfo(data.attribute, data.hp, data.hp_max, s_model.GetHPMeterValue(data.hp, data.hp_max), data.enemy_name);
		}

		int left_no = s_model.GetEnemyNoInPosition(define.LEFT);
		// The left and right panels are shown only while an enemy stands at that position.
		view.Left_Attribute.SetActive(s_model.HasEnemyNo(group_id, left_no));
		view.Left_HPmeter.SetActive(s_model.HasEnemyNo(group_id, left_no));
		if(s_model.HasEnemyNo(group_id, left_no))
		{
			BattleEnemyData data = s_model.GetEnemyInfo(group_id, left_no);
			view.SetLeftEnemyInfo(data.attribute, s_model.GetHPMeterValue(data.hp, data.hp_max));
		}

		int right_no = s_model.GetEnemyNoInPosition(define.RIGHT);
		view.Right_Attribute.SetActive(s_model.HasEnemyNo(group_id, right_no));
		view.Right_HPmeter.SetActive(s_model.HasEnemyNo(group_id, right_no));
		if(s_model.HasEnemyNo(group_id, right_no))
		{
			BattleEnemyData data = s_model.GetEnemyInfo(group_id, right_no);
			view.SetRightEnemyInfo(data.attribute, s_model.GetHPMeterValue(data.hp, data.hp_max));
		}
	}
	#endregion

	#region 戦闘の終了
	/// <summary>
	/// 行動の後の判定。敵の全滅、ペットのHP切れ、ターン数の上限のどれかで戦闘を終わり、それ以外は次のターンへ移ります。
	/// </summary>
	private void CheckBattleEndController(int next_turn)
	{
		// Because || short-circuits, CheckEndBattleAndSetTurnCount runs only when enemies remain
		// and the pet still has HP.
		if(0 == s_model.GetBattleEnemyCount() ||
		   0 == s_model.GetPlayCharaInfo().hp ||
		   s_model.CheckEndBattleAndSetTurnCount())
		{
			BattleResultController();
			return;
		}

		// Otherwise the other side's turn starts with its banner.
		TurnStartController(next_turn);
	}

	/// <summary>
	/// 勝ち・負け・引き分けを決めて結果の演出を表示します。
	/// </summary>
	private void BattleResultController()
	{
		s_soundManager.stopBgm();

		GameObject o_result = null;

		//敵が全滅したら勝ち
		if(0 == s_model.GetBattleEnemyCount())
		{
			// This check comes first, so wiping out the enemies counts as a win regardless of the
			// pet's HP.
			s_model.SetBattleResult(define.BATTLE_RESULT_WIN);
			s_soundManager.playSE(define.SE_BATTLE_WIN);
			o_result = GetComponent<BattleObjectFactory>().CreateBattleResultWin();
		}
		//ペットのHPが無くなったら負け
		else if(0 == s_model.GetPlayCharaInfo().hp)
		{
			GameObject o_crash = GetComponent<BattleObjectFactory>().CreateCrashAnimObject();
			o_crash.transform.parent = this.transform;
			o_crash.transform.position = s_model.GetPlayCharaObject().transform.position;

			s_model.SetBattleResult(define.BATTLE_RESULT_LOSE);
			s_soundManager.playSE(define.SE_BATTLE_LOSE);
			o_result = GetComponent<BattleObjectFactory>().CreateBattleResultLose();
		}
		//ターン数を使い切ったら引き分け
		else if(s_model.CheckEndBattle())
		{
			// The draw is decided by CheckEndBattle, not by the method with the turn-count update
			// used in CheckBattleEndController.
			s_model.SetBattleResult(define.BATTLE_RESULT_DRAW);
			s_soundManager.playSE(define.SE_BATTLE_DRAW);
			o_result = GetComponent<BattleObjectFactory>().CreateBattleResultDraw();
		}

		o_result.transform.parent = UIObject.transform;
		o_result.GetComponent<SsSprite>().Play();
		// When the result animation finishes, BattleResultAnimComplete plays the closing layer,
		// and its end returns control to the adventure.
		o_result.GetComponent<SsSprite>().AnimationFinished = BattleResultAnimComplete;
	}

	/// <summary>
	/// 結果の演出終了時のコールバック。バトル終了の演出を表示します。
	/// </summary>
	private void BattleResultAnimComplete(SsSprite sprite)
	{
		s_soundManager.playSE(define.SE_CHANGE_SCENE);

		GameObject o_end = GetComponent<BattleObjectFactory>().CreateBattleEndLayerObject();
		o_end.transform.parent = UIObject.transform;
		o_end.GetComponent<SsSprite>().Play();
		o_end.GetComponent<SsSprite>().AnimationFinished = BattleEndAnimComplete;
	}

	/// <summary>
	/// バトル終了の演出終了時のコールバック。冒険画面に結果を返します。
	/// </summary>
	private void BattleEndAnimComplete(SsSprite sprite)
	{
		//オーナースキルで上がったステータスを戻す
		s_model.ClearOwnerSkillChangeStatus();

		//倒した敵の数をヘッダーに反映
		SetHeadInfo();

		// The adventure objects are reactivated and given the stored result. Then this battle
		// object and all its children are destroyed.
		AdventureController adventure = GameObject.Find(define.ADVENTURE_MAIN_OBJECT_NAME).GetComponent<AdventureController>();
		adventure.AllObject.SetActive(true);
		adventure.BackSceneFromBattle(s_model.GetBattleResult());

		Destroy(this.gameObject);
	}
	#endregion
}
