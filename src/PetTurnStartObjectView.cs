/*
 * Plays the pet-turn start banner as a chain of steps 1 to 7 driven through
 * AnimationInStartPetTurnStart. Each call stores the step in now_anim_no, and the board's SsSprite
 * finish and the iTween scales of the turn font and title call back to start the next step. Step 6
 * shows the title effect and moves straight on to the fade-out, while numbers above 7 do nothing.
 * Unlike the enemy-to-pet banner it has no back layer step and scales the title instead of playing
 * it.
 */
using System;
using System.Collections;
using UnityEngine;

public class PetTurnStartObjectView : TurnChangeObjectViewParent
{
 	public GameObject Head;
 	public GameObject Foot;
 	public GameObject Bord;
	public GameObject Turn_Font;
	public GameObject Title;
	public GameObject DownObj;

	public GameObject Effect;

	public PetTurnStartObjectView.funcDelegate func;
	public PetTurnStartObjectView.funcDelegate display_title;
	
	private const int DISPLAY_HEAD_AND_FOOT	= 1;
	private const int DISPLAY_TURN_BORD		= 2;
	private const int ANIMATION_BORD   		= 3;
	private const int DISPLAY_TURN_FONT   	= 4;
	private const int DISPLAY_TITLE   		= 5;
	private const int DISPLAY_TITLE_EFFECT  = 6;
	private const int FADEOUT   			= 7;
	
	private int now_anim_no;

	public void AnimationInStartPetTurnStart(int play_anim_num)
    {

		// Stored before the switch because every completion callback advances from this value.
		now_anim_no = play_anim_num;
		switch(play_anim_num)
		{
			case DISPLAY_HEAD_AND_FOOT:
				DisplayHeadAndFoot(Head, Foot,this.gameObject);
				break;
			case DISPLAY_TURN_BORD:
				DisplayTurnBord(this.Bord,this.gameObject);
				break;
			case ANIMATION_BORD  :
				AnimationBord();
				break;
			case DISPLAY_TURN_FONT  :
				DisplayTurnFont();
				break;
			case DISPLAY_TITLE  :
				DisplayTitle();
				break;
			case DISPLAY_TITLE_EFFECT  :
				DisplayTitleEffect(Effect);
				PlaySetNextAnimation();
				break;
			case FADEOUT :
				FadeOut(Head,DownObj,this.gameObject);
				break;
			default :
				break;
		}
    }
		
	void AnimationBord()
	{
		this.Bord.GetComponent<SsSprite>().Play();
		// The board sprite's finish starts step 4.
		this.Bord.GetComponent<SsSprite>().AnimationFinished = this.PlaySetNextAnimationInSSCallBack;
	}
	
	void DisplayTurnFont()
	{
		SetTurnCount(Turn_Font);
		this.Turn_Font.renderer.enabled = true;
		Hashtable tween_args = new Hashtable();
		tween_args.Add("x",1);
		tween_args.Add("y",1);
		tween_args.Add("time",0.2f);
		// iTween looks up PlaySetNextAnimation by name on oncompletetarget, so renaming it stops
		// the chain after step 4.
		tween_args.Add("oncomplete","PlaySetNextAnimation");
		tween_args.Add("oncompletetarget",this.gameObject);
		iTween.ScaleTo(Turn_Font, tween_args);
	}
	
	void DisplayTitle()
	{
		// display_title is invoked without a null check, so it must be assigned before step 5; the
		// title then scales to 1 on x and y over 0.2 seconds.
		display_title();
		this.Title.renderer.enabled = true;
		Hashtable tween_args = new Hashtable();
		tween_args.Add("x",1f);
		tween_args.Add("y",1f);
		tween_args.Add("time",0.2f);
		tween_args.Add("oncomplete","PlaySetNextAnimation");
		tween_args.Add("oncompletetarget",this.gameObject);
		iTween.ScaleTo(this.Title, tween_args);
	}
	
	void PlaySetNextAnimation()
	{
		AnimationInStartPetTurnStart(now_anim_no + 1);
	}
	
	void PlaySetNextAnimationInTk2dCallBack(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
	{
		AnimationInStartPetTurnStart(now_anim_no + 1);
	}
	
	void PlaySetNextAnimationInSSCallBack(SsSprite sprite)
	{
		AnimationInStartPetTurnStart(now_anim_no + 1);
	}
	
	void DestroyObject()
	{
		// func runs before Destroy and must be assigned, because invoking a null delegate throws
		// here.
		func();
	    UnityEngine.Object.Destroy(this.gameObject);
	}
	
	void OnClick()
	{
		func();
		UnityEngine.Object.Destroy(this.gameObject);
	}

	public delegate void funcDelegate();
}
