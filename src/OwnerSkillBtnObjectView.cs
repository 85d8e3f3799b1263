/*
 * Shows the owner-skill button in its ready or used state from an AdventureModel and hands clicks
 * to func. SetSprite must run first, since it stores the model that the press and release handlers
 * read.
 */
using System;
using UnityEngine;


public class OwnerSkillBtnObjectView : MonoBehaviour
{
 	public GameObject TurnCount;
		
	private AdventureModel s_model;
			
	public OwnerSkillBtnObjectView.funcDelegate func;
	
    public void SetSprite(AdventureModel model)
    {
		s_model = model;
		
    	if(s_model.GetOwnerSkillEnableFlg())
		{
			transform.GetComponent<tk2dSprite>().SetSprite("owner_skill");
			TurnCount.SetActive(false);
		}
		else
		{
			transform.GetComponent<tk2dSprite>().SetSprite("master_skill_used");
			TurnCount.SetActive(true);
			TurnCount.GetComponent<tk2dTextMesh>().text = s_model.GetNowOwnerSkillTurnCount().ToString();
		}
    }
	
	public void SetTurnCount(AdventureModel s_model)
	{
		// Once the skill is disabled and its turn count has reached 0, the button removes itself;
		// otherwise only the count text is refreshed.
		if(false == s_model.GetOwnerSkillEnableFlg() &&  s_model.GetNowOwnerSkillTurnCount() == 0)
		{
			UnityEngine.Object.Destroy(this.gameObject);
		}
		else
		{
			TurnCount.GetComponent<tk2dTextMesh>().text = s_model.GetNowOwnerSkillTurnCount().ToString();
		}
	}
	
	void OnDown()
	{
		
		// Pressed feedback appears only while the skill is enabled, so a used button does not
		// change on touch.
		if(s_model.GetOwnerSkillEnableFlg())
		{
			transform.GetComponent<tk2dSprite>().SetSprite("owner_on_skill_1");
		}
	}
	
	void OnUp()
	{
		if(s_model.GetOwnerSkillEnableFlg())
		{
			transform.GetComponent<tk2dSprite>().SetSprite("owner_skill");
		}
	}
	
	void OnClick()
	{
		func();
	}
	
	public delegate void funcDelegate();
}
