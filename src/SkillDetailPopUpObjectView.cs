/*
 * Shows a skill-detail popup. SetDetailData writes the name and description, picks the icon sprite
 * by dice kind, and parks the base panel at y = 1000. DisplayAnim then slides it down to y = 90.
 * The OK button sends the popup's own GameObject through click_btn.
 */
using UnityEngine;
using System.Collections;

public class SkillDetailPopUpObjectView : MonoBehaviour 
{
	public GameObject Base;
	public GameObject Icon;
	public GameObject Name;
	public GameObject Discription;	
	public GameObject OKBtn;
	/// <summary>
	/// Unique ID of the skill being shown; adventure kinds use it to look up the skill number.
	/// </summary>
	int u_id;
	
	public delegate void funcDelegate(GameObject obj);
	public funcDelegate click_btn;
	public delegate void funcDelegate2(int u_id);
	public funcDelegate2 release_btn;
	
	public void SetDetailData(int kind,string name,string discript,int t_u_id,PetDetailModel s_model)
	{
		u_id = t_u_id;
		
		// Starts the panel high above its final spot so that DisplayAnim can slide it into view.
		Base.transform.localPosition = new Vector3(0,1000,0);
		Name.GetComponent<tk2dTextMesh>().text = name;
		Name.GetComponent<tk2dTextMesh>().Commit();
		Discription.GetComponent<tk2dTextMesh>().text = discript;
		Discription.GetComponent<tk2dTextMesh>().Commit();
		// Adventure kinds resolve the skill number from the unique ID alone, while battle kinds
		// also pass the kind to the model.
		if(define.DICE_KIND_ADVENTURE_1 == kind || define.DICE_KIND_ADVENTURE_2 == kind)
		{
			Icon.GetComponent<tk2dSprite>().SetSprite(SetMoveSkillIcon(s_model.GetSkillNo(u_id),s_model));
		}
		else if(define.DICE_KIND_BATTLE_1 == kind)
		{
			int skill_no = s_model.GetBattleDiceSkillNoByUniqueID(kind,t_u_id);
			Icon.GetComponent<tk2dSprite>().SetSprite(SetBattleAttributeSkillIcon(skill_no,s_model));
		}
		else if(define.DICE_KIND_BATTLE_2 == kind)
		{
			int skill_no = s_model.GetBattleDiceSkillNoByUniqueID(kind,t_u_id);
			Icon.GetComponent<tk2dSprite>().SetSprite(SetBattleAttackSkillIcon(skill_no,s_model));
		}	
	}

	/// <summary>
	/// Builds a sprite name from a prefix and the skill level: a move skill at level 3 gives
	/// "move_3". An unmatched skill kind returns an empty string.
	/// </summary>
	public string SetMoveSkillIcon(int skill_no,PetDetailModel s_model) 
	{
		string str = string.Empty;
		if(define.FIELD_SKILL_MOVE == s_model.GetDiceSkillKind(skill_no)) 
		{
			str += "move_";
			str += s_model.GetDiceSkillLv(skill_no);
			
			return str;
		}
		else if(define.FIELD_SKILL_ITEM == s_model.GetDiceSkillKind(skill_no))
		{
			str += "item_";
			str += s_model.GetDiceSkillLv(skill_no);
			
			return str;
		}
		else if(define.FIELD_SKILL_ENEMY == s_model.GetDiceSkillKind(skill_no)) 
		{
			str += "enemy_";
			str += s_model.GetDiceSkillLv(skill_no);
			
			return str;
		}
		
		// err
		return string.Empty;
	}	

	/// <summary>
	/// Chooses the attribute sprite by the skill's kind and returns an empty string when no kind
	/// matches.
	/// </summary>
	public string SetBattleAttributeSkillIcon(int skill_no,PetDetailModel s_model)
	{
		if(define.BATTLE_DICE1_SKILL_NORMAL == s_model.GetDiceSkillKind(skill_no)) 		
			return "attack_normal";		
		if(define.BATTLE_DICE1_SKILL_THUNDER == s_model.GetDiceSkillKind(skill_no))
			return "attack_thunder";		
		if(define.BATTLE_DICE1_SKILL_GREEN == s_model.GetDiceSkillKind(skill_no))
			return "attack_green";		
		if(define.BATTLE_DICE1_SKILL_WATER == s_model.GetDiceSkillKind(skill_no))
			return "attack_water";		
		if(define.BATTLE_DICE1_SKILL_FIRE == s_model.GetDiceSkillKind(skill_no))
			return "attack_fire";

		return string.Empty;
	}

	/// <summary>
	/// Matches on the skill number itself, not its kind, and falls back to "attack_normal_kind" for
	/// any unmatched number.
	/// </summary>
	public string SetBattleAttackSkillIcon(int skill_no ,PetDetailModel s_model)
	{
		if(define.BATTLE_DICE2_SUKA == skill_no)
			return "attack_ska";			
		if(define.BATTLE_DICE2_RECOVER == skill_no)
			return "attack_recover";			
		if(define.BATTLE_DICE2_ABSORB == skill_no)
			return "attack_absorb";			
		if(define.BATTLE_DICE2_WHOLE == skill_no)
			return "attack_whole";			
		if(define.BATTLE_DICE2_CONTINUOUS == skill_no)
			return "attack_continuous";			
		if(define.BATTLE_DICE2_SPECIAL == skill_no)
			return "attack_special";			
		if(define.BATTLE_DICE2_NORMAL == skill_no)
			return "attack_normal_kind";			
			
		return "attack_normal_kind";
	}

	//表示アニメーション
	public void DisplayAnim()
	{
		// iTween reads the "y" and "time" keys: Base moves to y = 90 over 0.2 seconds, and x and z
		// stay as they are.
		Hashtable args = new Hashtable();
		args.Add("y",90);
		args.Add("time",0.2f);
		iTween.MoveTo(Base,args);
	}
	
	void OnOKDown()
	{
	}

	void OnOKUp()
	{
	}
	
	void OnOKClick()
	{
		// Hands over the whole popup object rather than this component, so the receiver gets the
		// object it can close.
		click_btn(gameObject);
	}
}
