/*
 * Writes the name of a learned dice skill into this object's text mesh. kind selects the dice
 * type. For the adventure dice and the first battle dice, no is looked up in CommonModel to get a
 * skill kind and a level, and the label joins a fixed name with that level. For the second battle
 * dice, no itself is compared with the skill constants and the label has no level. A combination
 * that matches no branch leaves an empty label.
 */
using UnityEngine;


public class ResultLearnSkillNameObjectView : MonoBehaviour
{
	public void SetSkillText(int kind, int no)
	{
		string skill_name = string.Empty;

		CommonModel c_model = GameObject.Find (define.MANAGER_OBJECT_NAME).GetComponent<CommonModel> ();

		// ダイスガチャ1
		if (define.DICE_KIND_ADVENTURE_1 == kind) 
		{
			if (define.FIELD_SKILL_MOVE == c_model.GetDiceSkillKind(no))
			{
				// Level 2, for example, gives "いどう    2", without the Lv text the other labels
				// carry.
				skill_name = "いどう    " + c_model.GetDiceSkillLv(no);
			}			
			
			else if (define.FIELD_SKILL_ITEM == c_model.GetDiceSkillKind(no))
			{
				skill_name = "アイテム発見  Lv" + c_model.GetDiceSkillLv(no);
			}
			
			else if (define.FIELD_SKILL_ENEMY == c_model.GetDiceSkillKind(no))
			{
				skill_name = "モンスター発見  Lv" + c_model.GetDiceSkillLv(no);
			}
		}

		// バトルダイスガチャ1
		else if(define.DICE_KIND_BATTLE_1 == kind)
		{
			// 炎
			if (define.BATTLE_DICE1_SKILL_FIRE == c_model.GetDiceSkillKind(no))
			{
				// A fire skill at level 3, for example, gives "炎    Lv3".
				skill_name = "炎    Lv" + c_model.GetDiceSkillLv(no);
			}	
			
			// 水
			else if (define.BATTLE_DICE1_SKILL_WATER == c_model.GetDiceSkillKind(no))
			{
				skill_name = "水    Lv" + c_model.GetDiceSkillLv(no);
			}
			
			// 緑
			else if (define.BATTLE_DICE1_SKILL_GREEN == c_model.GetDiceSkillKind(no))
			{
				skill_name = "緑    Lv" + c_model.GetDiceSkillLv(no);
			}
			
			// 通常
			else if (define.BATTLE_DICE1_SKILL_NORMAL == c_model.GetDiceSkillKind(no))
			{
				skill_name = "通常    Lv" + c_model.GetDiceSkillLv(no);
			}
			
			// 雷
			else if (define.BATTLE_DICE1_SKILL_THUNDER == c_model.GetDiceSkillKind(no))
			{
				skill_name = "雷    Lv" + c_model.GetDiceSkillLv(no);
			}
		}

		// バトルダイスガチャ2
		else if(define.DICE_KIND_BATTLE_2 == kind)
		{
			// 吸収攻撃
			if (define.BATTLE_DICE2_ABSORB == no)
			{
				// Here no is the skill number itself, not a key for a CommonModel lookup.
				skill_name ="吸収攻撃";
			}
			
			// 連続攻撃
			else if (define.BATTLE_DICE2_CONTINUOUS == no)
			{
				skill_name ="連続攻撃";
			}
			
			// 通常攻撃
			else if (define.BATTLE_DICE2_NORMAL == no)
			{
				skill_name ="通常攻撃";
			}
			
			// 回復
			else if (define.BATTLE_DICE2_RECOVER == no)
			{
				skill_name ="回復";
			}
			
			// スカ
			else if (define.BATTLE_DICE2_SUKA == no)
			{
				skill_name ="スカ";
			}
			
			// 必殺攻撃
			else if (define.BATTLE_DICE2_SPECIAL == no)
			{
				skill_name ="必殺攻撃";
			}
			
			// 全体攻撃
			else if (define.BATTLE_DICE2_WHOLE == no)
			{
				skill_name ="全体攻撃";
			}
		}
		
		// Commit makes the text mesh show the new label.
		GetComponent<tk2dTextMesh> ().text = skill_name;
		GetComponent<tk2dTextMesh> ().Commit ();
	}
}
