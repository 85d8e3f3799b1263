/*
 * One face of a skill die. Its kind and face number come from the inspector. The setter methods
 * give it the model and a skill unique ID, and the draw methods set its sprite from the model's
 * skill data. OnDown starts a timer that Update checks on the real-time clock. Holding past
 * LONG_TAP_TIME fires long_pushed_btn once and suppresses the click that follows, while a shorter
 * press lets OnClick fire func. Both callbacks report the dice kind and unique ID.
 */
using UnityEngine;

public class SkillIconObjectView : MonoBehaviour 
{

	public GameObject LvObject;
	public delegate void funcDelegate(int kind, int u_id);
	public funcDelegate func;
	public funcDelegate long_pushed_btn;
	// ダイスのカインド
	[SerializeField]
	private int _dice_kind; 
	/// <summary>
	/// Read-only view of the kind set in the inspector; it selects attribute or attack drawing in
	/// SetBattleSkillIconInSettingDice.
	/// </summary>
	public int dice_kind
	{
		get { return this._dice_kind; }
	}
	// ダイスのサーフェースナンバー
	[SerializeField]
	private int _dice_surface_no;	
	/// <summary>
	/// Face number 1 to 6; 0 marks an icon that is not a face, and both draw methods then return
	/// without doing anything.
	/// </summary>
	public int dice_surface_no
	{
		get { return this._dice_surface_no; }
	}
	/// <summary>
	/// Skill unique ID reported by both callbacks; it is not used for drawing, which reads the
	/// model by kind and face.
	/// </summary>
	int u_ID;
	
	PetDetailModel s_model;

 	private	float lastTap;
 	/// <summary>
 	/// tapFlg is true while a press may still become a long press; longTapFlg records that one did,
 	/// so the click that follows is ignored.
 	/// </summary>
 	private bool tapFlg = false;
 	private bool longTapFlg = false;
	/// <summary>
	/// The real-time clock is used, so the threshold still works when Time.timeScale is 0.
	/// </summary>
	private float longTapDuration = define.LONG_TAP_TIME;

	void Update () 
	{
	   // Clearing tapFlg right after firing means one hold sends long_pushed_btn only once,
	   // however long the button stays down.
	   if(tapFlg == true && Time.realtimeSinceStartup - lastTap > longTapDuration)
	   {
	  		long_pushed_btn(dice_kind,u_ID);
			tapFlg = false;
			longTapFlg = true;
	   }
	}

	public void SetModelScript(PetDetailModel p_model)
	{
		s_model = p_model;
	}

	public void SetUniqueID(int id)
	{
		u_ID = id;
	}

	#region adventure
	public void SetMoveSkillIconInSettingDice() 
	{
		if(0 == dice_surface_no)
		{
			return;//ダイスの選択していないメモリ
		}
		
		// The skill is read from the model by kind and face, not by u_ID.
		int skill_no = s_model.GetMapDiceSkillNo(dice_kind,dice_surface_no);
		
		SetMoveSkillIcon(skill_no);
	}
	
	/// <summary>
	/// The sprite name is the prefix plus the level, so an item skill at level 2 gives "item_2"; an
	/// unmatched kind leaves the current sprite unchanged.
	/// </summary>
	public void SetMoveSkillIcon(int skill_no) 
	{
		string str = string.Empty;
		if(define.FIELD_SKILL_MOVE == s_model.GetDiceSkillKind(skill_no)) 
		{
			str += "move_";
			str += s_model.GetDiceSkillLv(skill_no);
			
			GetComponent<tk2dSprite>().SetSprite(str);			
		}
		else if(define.FIELD_SKILL_ITEM == s_model.GetDiceSkillKind(skill_no))
		{
			str += "item_";
			str += s_model.GetDiceSkillLv(skill_no);
			
			GetComponent<tk2dSprite>().SetSprite(str);			
		}
		else if(define.FIELD_SKILL_ENEMY == s_model.GetDiceSkillKind(skill_no)) 
		{
			str += "enemy_";
			str += s_model.GetDiceSkillLv(skill_no);
			
			GetComponent<tk2dSprite>().SetSprite(str);			
		}
	}
	#endregion

	#region battle
	public void SetBattleSkillIconInSettingDice() 
	{
		if(0 == dice_surface_no)
		{
			return;//ダイスの選択していないメモリ
		}
		
		int skill_no =0;
		
		// 属性ダイスであれば
		if(define.DICE_KIND_BATTLE_1 == dice_kind)
		{
			skill_no = s_model.GetBattleDiceSkillNo(dice_kind,dice_surface_no);
			
			SetBattleAttributeSkillIcon(skill_no);
		}
		else// 攻撃ダイスであれば
		{
			skill_no = s_model.GetBattleDiceSkillNo(dice_kind,dice_surface_no);
			
			SetBattleSkillIcon(skill_no);			
		}
	}

	public void SetBattleAttributeSkillIcon(int skill_no)
	{
		if(define.BATTLE_DICE1_SKILL_NORMAL == s_model.GetDiceSkillKind(skill_no)) 
		{
			GetComponent<tk2dSprite>().SetSprite("attack_normal");			
		}
		else if(define.BATTLE_DICE1_SKILL_THUNDER == s_model.GetDiceSkillKind(skill_no))
		{
			GetComponent<tk2dSprite>().SetSprite("attack_thunder");				
		}
		else if(define.BATTLE_DICE1_SKILL_GREEN == s_model.GetDiceSkillKind(skill_no))
		{
			GetComponent<tk2dSprite>().SetSprite("attack_green");				
		}
		else if(define.BATTLE_DICE1_SKILL_WATER == s_model.GetDiceSkillKind(skill_no))
		{
			GetComponent<tk2dSprite>().SetSprite("attack_water");				
		}
		else if(define.BATTLE_DICE1_SKILL_FIRE == s_model.GetDiceSkillKind(skill_no))
		{
			GetComponent<tk2dSprite>().SetSprite("attack_fire");				
		}
		
		// The level text is written even when no attribute matched, so a face can show a level
		// over an unchanged sprite.
		LvObject.GetComponent<tk2dTextMesh>().text = s_model.GetDiceSkillLv(skill_no).ToString();
		LvObject.GetComponent<tk2dTextMesh>().Commit();

	}

	/// <summary>
	/// Matches on the skill number itself, and an unmatched number keeps the current sprite.
	/// </summary>
	public void SetBattleSkillIcon(int skill_no)
	{
		if(define.BATTLE_DICE2_SUKA == skill_no)
		{
			GetComponent<tk2dSprite>().SetSprite("attack_ska");				
		}
		else if(define.BATTLE_DICE2_RECOVER == skill_no)
		{
			GetComponent<tk2dSprite>().SetSprite("attack_recover");				
		}
		else if(define.BATTLE_DICE2_ABSORB == skill_no)
		{
			GetComponent<tk2dSprite>().SetSprite("attack_absorb");				
		}
		else if(define.BATTLE_DICE2_WHOLE == skill_no)
		{
			GetComponent<tk2dSprite>().SetSprite("attack_whole");				
		}
		else if(define.BATTLE_DICE2_CONTINUOUS == skill_no)
		{
			GetComponent<tk2dSprite>().SetSprite("attack_continuous");				
		}
		else if(define.BATTLE_DICE2_SPECIAL == skill_no)
		{
			GetComponent<tk2dSprite>().SetSprite("attack_special");				
		}
		else if(define.BATTLE_DICE2_NORMAL == skill_no)
		{
			GetComponent<tk2dSprite>().SetSprite("attack_normal_kind");				
		}
	}
	#endregion
	
	//アイコンの取り消し
	void DestroyIcon()
	{
		// Destroys the whole icon GameObject, not just this component.
		Destroy(gameObject);
	}
	
	void OnDown()
	{
		// Each press resets both flags and restarts the timer, so a long press earlier does not
		// carry over.
		tapFlg = true;
		longTapFlg = false;
		lastTap = Time.realtimeSinceStartup;
	}
	
	void OnUp()
	{
		// Releasing before the threshold clears tapFlg, so Update can no longer fire a long press
		// for this touch.
		tapFlg = false;
	}
	
	//選択したスキルアイコンが押された
	void OnClick()
	{
		//決定したスキルの番号をだす
		if(longTapFlg) return;
		// Reached only when the press stayed shorter than the threshold.
		func(dice_kind,u_ID);//再配置orデフォ
	}
}
