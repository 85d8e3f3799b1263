/*
 * Owner-skill confirmation popup: SetContent fills the title and body, AnimationDisplayPopUp
 * scales the panel in from zero, and both buttons report through click_btn with their choice and
 * this popup object. When the scale-in ends, display_complete receives both buttons. The
 * background appears one second after opening starts, via a coroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OwnerSkillPopUpObjectView : PopUpObjectViewParent
{
 	public GameObject PopUpBase;
 	public GameObject Title;
	public GameObject Content;
	public GameObject BackGround;
	public GameObject Yesbtn;
	public GameObject Nobtn;
	
	
	private string text;
	
	
	public OwnerSkillPopUpObjectView.funcDelegate click_btn;
	public OwnerSkillPopUpObjectView.funcDisplayDelegate display_complete;
		

    void Start()
    {
		// Both buttons share DeterminationChoice; the selection value comes from the
		// YesNoObjectView calling it.
		Yesbtn.GetComponent<YesNoObjectView>().func = this.DeterminationChoice;
   		Yesbtn.GetComponent<YesNoObjectView>().off_sprite_name="pop_up_yes";
   		Yesbtn.GetComponent<YesNoObjectView>().on_sprite_name="pop_up_on_yes";
		
   		Nobtn.GetComponent<YesNoObjectView>().func = this.DeterminationChoice;
   		Nobtn.GetComponent<YesNoObjectView>().off_sprite_name="pop_up_no";
   		Nobtn.GetComponent<YesNoObjectView>().on_sprite_name="pop_up_on_no";
		
    }
		
    public void SetContent(string title,int turn ,string name ,Dictionary<int,int> skill_value )
    {
    	Title.GetComponent<tk2dTextMesh>().text = title;
		Title.GetComponent<tk2dTextMesh>().Commit();
		
		// text begins null and is appended to, so a second SetContent call adds to the earlier
		// body instead of replacing it; the skill line from SetOwnerSkillText may be empty.
		text += "スキル名：" + name +"\n";
		text += "効果ターン数：" + turn.ToString() +"\n";
		text += "\n";
		
		text += SetOwnerSkillText(skill_value);
		
		Content.GetComponent<tk2dTextMesh>().text = text;
		Content.GetComponent<tk2dTextMesh>().Commit();
    }
	
    void DeterminationChoice(bool selection)
    {	
    	click_btn(selection ,this.gameObject);

    }
	
	public void AnimationDisplayPopUp()
	{
		StartCoroutine(DisplayBackLayer());
		PopUpBase.transform.localScale = Vector3.zero;
		Hashtable tween_args = new Hashtable();
		tween_args.Add("scale",new Vector3(1,1,1));
		tween_args.Add("time",0.2f);
		// iTween calls PopUpDisplayComplete by name on this object when the 0.2 second scale ends.
		tween_args.Add("oncomplete","PopUpDisplayComplete");
		tween_args.Add("oncompletetarget",this.gameObject);
		iTween.ScaleTo(PopUpBase, tween_args);
			
	}
		
	IEnumerator DisplayBackLayer()
	{
			yield return new WaitForSeconds(1);
			BackGround.renderer.enabled = true;
	}
	
	void PopUpDisplayComplete()
	{
		display_complete(this.Yesbtn,this.Nobtn);
	}

	void PopUpUndisplayComplete()
	{
	    UnityEngine.Object.Destroy(this.gameObject);
	}


	
	public void AnimationUndisplayPopUp()
	{
		// Closes at once with no tween: the panel collapses and the object is destroyed, and
		// PopUpUndisplayComplete performs the same destroy as a callback target.
		PopUpBase.transform.localScale = Vector3.zero;
	    UnityEngine.Object.Destroy(this.gameObject);
	}
	
	public delegate void funcDelegate(bool flg ,UnityEngine.GameObject obj);
	public delegate void funcDisplayDelegate(GameObject yes ,GameObject no);
}
