/*
 * Base for popup views, supplying the one-line text that describes an owner skill from its
 * kind-to-value dictionary.
 */
using System.Collections.Generic;
using UnityEngine;

public class PopUpObjectViewParent : MonoBehaviour
{
	
	public string SetOwnerSkillText(Dictionary<int,int> skill_value)
	{
		// Returns on the first key that matches a known skill kind, so at most one line is
		// produced even when several keys are present, and which one depends on the dictionary's
		// enumeration order. Keys matching nothing are skipped; an empty dictionary, or one with
		// no known kind, yields an empty string.
		foreach(int row in skill_value.Keys)
		{
			if(define.OWNER_SKILL_MOVE_CHANGE == row)
			{
				return "移動数値増減：" + skill_value[row].ToString() + "\n";
			}
			else if(define.OWNER_SKILL_MOVE_FIX == row)
			{
				return "移動数固定：" + skill_value[row].ToString() + "\n";
			}
			else if(define.OWNER_SKILL_ENEMYDISCOVERY_CHANGE == row)
			{
				return "モンスター発見レベル増加：" + skill_value[row].ToString() + "\n";
			}
			else if(define.OWNER_SKILL_ITEMDISCOVERY_CHANGE == row)
			{
				return "アイテム発見レベル増加：" + skill_value[row].ToString() + "\n";
			}
			else if(define.OWNER_SKILL_POWER_CHANGE == row)
			{
				return "ちから数値増加：" + skill_value[row].ToString() + "\n";
			}
			
			else if(define.OWNER_SKILL_DEFENCE_CHANGE == row)
			{
				return "まもり数値増加：" + skill_value[row].ToString() + "\n";
			}
			else if(define.OWNER_SKILL_APPEARANCE_ENEMY == row)
			{
				// From here on the lines carry no value; only the key's presence matters.
				return "モンスター出現\n";
			}
			else if(define.OWNER_SKILL_THROUGH_ENEMY == row)
			{
				return "モンスター戦闘回避\n";
			}
			else if(define.OWNER_SKILL_MINIMAP_LOOKING == row)
			{
				return "マップ公開\n";
			}
			else if(define.OWNER_SKILL_DISASTER_GARD == row)
			{
				return "災害マップ無効\n";
			}
			else if(define.OWNER_SKILL_BREAK_AVOIDANCE == row)
			{
				return "一回休み回避\n";
			}
		}
		
		return string.Empty;
	}
}
