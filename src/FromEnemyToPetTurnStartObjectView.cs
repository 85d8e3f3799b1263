/*
 * Plays the turn-change banner as a numbered chain of steps, 1 to 8, each started through
 * AnimationToEnemyFromPetTurnStart. Each step records its number in now_anim_no, and the steps
 * that end in a callback (the alpha fade, sprite animations and iTween scale) re-enter the chain
 * with that number plus one. Step 5 also slides Enemy sideways while the turn font scales, and
 * step 7 passes straight into the fade-out. The func, display_title and chara_back_call delegates
 * are invoked without null checks, so they must be assigned before the steps that use them.
 */
using System;
using System.Collections;
using UnityEngine;

public class FromEnemyToPetTurnStartObjectView : TurnChangeObjectViewParent
{
 	public GameObject Head;
 	public GameObject Foot;
 	public GameObject Bord;
	public GameObject Turn_Font;
	public GameObject Title;
	public GameObject DownObj;
	public GameObject Back;
	public GameObject Enemy;
	public GameObject Effect;
 		
	public FromEnemyToPetTurnStartObjectView.funcDelegate func;
	public FromEnemyToPetTurnStartObjectView.funcDelegate chara_back_call;
	public FromEnemyToPetTurnStartObjectView.funcDelegate display_title;
	
	private const int DISPLAY_BackLayer			= 1;
	private const int DISPLAY_HEAD_AND_FOOT		= 2;
	private const int DISPLAY_TURN_BORD			= 3;
	private const int ANIMATION_BORD   			= 4;
	private const int DISPLAY_TURN_FONT   		= 5;
	private const int DISPLAY_TITLE_AND_PET   	= 6;
	private const int DISPLAY_TITLE_EFFECT   	= 7;
	private const int FADEOUT   				= 8;
	
	/// <summary>
	/// Step currently playing; it is stored before the switch runs any work because every
	/// completion callback computes the next step from it.
	/// </summary>
	private int now_anim_no;

	public void AnimationToEnemyFromPetTurnStart(int play_anim_num)
    {
		now_anim_no = play_anim_num;
		// Numbers outside 1 to 8 fall to default and do nothing, so advancing past FADEOUT ends
		// the chain quietly.
		switch(play_anim_num)
		{
			case DISPLAY_BackLayer:
				DisplayBackLayer();
				break;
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
				MoveEnemy();
				break;
			case DISPLAY_TITLE_AND_PET  :
				DisplayTitle();
				break;		
			case DISPLAY_TITLE_EFFECT  :
				DisplayTitleEffect(Effect);
				PlaySetNextAnimation();
				break;
			case FADEOUT :
				FadeOut(this.Head,this.DownObj,this.gameObject);
				break;
			default :
				break;
		}	
    }
	
	void DisplayBackLayer()
	{
		Back.GetComponent<AnimationAlphaIncrease>().Display();
		// The fade component's func points at PlaySetNextAnimation, so its completion starts step
		// 2.
		Back.GetComponent<AnimationAlphaIncrease>().func = this.PlaySetNextAnimation;
	}
		
	void AnimationBord()
	{
		this.Bord.GetComponent<SsSprite>().Play();
		this.Bord.GetComponent<SsSprite>().AnimationFinished = this.PlaySetNextAnimationInSSCallBack;
	}
	
	void MoveEnemy()
	{
		Hashtable tween_args = new Hashtable();
		tween_args.Add("x",500);
		tween_args.Add("time",0.1f);
		// Moves Enemy to x = 500 over 0.1 seconds alongside the font scale; it has no completion
		// callback, so it never advances the chain.
		iTween.MoveTo(Enemy, tween_args);
	}
	
	void DisplayTitle()
	{
		// Notifies display_title, shows and plays Title, hides Back, then notifies
		// chara_back_call; the title sprite's finish callback starts step 7.
		display_title();
		this.Title.renderer.enabled = true;
		this.Title.GetComponent<SsSprite>().Play();
		this.Title.GetComponent<SsSprite>().AnimationFinished = this.PlaySetNextAnimationInSSCallBack;
		this.Back.renderer.enabled = false;
		chara_back_call();
	}
	
	void PlaySetNextAnimation()
	{
		AnimationToEnemyFromPetTurnStart(now_anim_no + 1);
	}
	
	void PlaySetNextAnimationInTk2dCallBack(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
	{
		AnimationToEnemyFromPetTurnStart(now_anim_no + 1);
	}
	
	void PlaySetNextAnimationInSSCallBack(SsSprite sprite)
	{
		AnimationToEnemyFromPetTurnStart(now_anim_no + 1);
	}
	
	void DisplayTurnFont()
	{
		SetTurnCount(Turn_Font);
		this.Turn_Font.renderer.enabled = true;
		Hashtable tween_args = new Hashtable();
		tween_args.Add("x",1);
		tween_args.Add("y",1);
		tween_args.Add("time",0.3f);
		// iTween finds oncomplete by method name on oncompletetarget, so PlaySetNextAnimation must
		// keep this exact name for step 6 to start.
		tween_args.Add("oncomplete","PlaySetNextAnimation");
		tween_args.Add("oncompletetarget",this.gameObject);
		iTween.ScaleTo(Turn_Font, tween_args);
	}
	
	void DestroyObject()
	{
		// func runs before Destroy, so the listener sees this object still alive.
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
