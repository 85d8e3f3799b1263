/*
 * Plays a five-step sequence: the background drops in, the pet drops and an attack sprite plays,
 * two navigator sprites follow while WalkObject rises and shrinks, and then a result board shows
 * text built from the model. GetPetSet must run before AnimationStart(1), because it parks
 * BackGround and the pet 2000 units up and stores the model and pet kind that the result text
 * needs. Steps advance by now_anim_no plus one from tween callbacks and sprite finishes. A click
 * does anything only after step 5 has started.
 */
using System.Collections;
using UnityEngine;


public class OfficerAnimObjectView : MonoBehaviour 
{
	
	public GameObject WalkObject;
	public GameObject PetObject;
	public GameObject BackGround;
	public GameObject AttackAnim;
	public GameObject LeftMoveNecoco;
	public GameObject UpMoveNecoco;
	public GameObject Niguruma;
	public GameObject ResutBord;
	public GameObject ResultText;
	
	public const int DISPLAY_BACKGROUND = 1;
	public const int DISPLAY_PET = 2;
	public const int MOVE_LEFT_NAVI = 3;
	public const int MOVE_UP_NAVI = 4;
	public const int DISPLAY_RESULT = 5;

	public delegate void funcDelegate();
	public funcDelegate click_display;

	private PetDetailModel s_model;
	/// <summary>
	/// The pet kind passed to s_model.GetPetName when the result text is built.
	/// </summary>
	private int kind;

	private int now_anim_no;

	// Method Area

	public void AnimationStart(int play_anim_num)
	{
		now_anim_no = play_anim_num;
		switch(play_anim_num)
		{
		case DISPLAY_BACKGROUND://1
			DisplayBackGround();
			break;
		case DISPLAY_PET://2
			DisplayPet();
			break;
		case MOVE_LEFT_NAVI://3
			MoveLeftNavi();
			break;
		case MOVE_UP_NAVI://4
			MoveUpNavi();
			break;
		case DISPLAY_RESULT://5
			DisplayResult();
			break;
		default:
			break;
		}
	}

	private void DisplayBackGround()
	{
		Hashtable parameter = new Hashtable();
		parameter.Add("y",0);
		parameter.Add("time",0.3f);
		parameter.Add("oncomplete","PlaySetNextAnimation");
		parameter.Add("oncompletetarget",this.gameObject);
		// After the 0.3-second drop to y 0, iTween calls PlaySetNextAnimation by name, which
		// starts step 2.
		iTween.MoveTo(BackGround,parameter);
	}
	
	private void DisplayPet()
	{
		Hashtable parameter = new Hashtable();
		parameter.Add("y",-200);
		parameter.Add("time",0.5f);
		// Step 2 ends through StartFollDownAnimation rather than advancing directly; the attack
		// sprite's finish moves on to step 3.
		parameter.Add("oncomplete","StartFollDownAnimation");
		parameter.Add("oncompletetarget",this.gameObject);
		iTween.MoveTo(PetObject, parameter);
	}
	
	public void GetPetSet(GameObject o_GetPet, int pet_kind, PetDetailModel script)
	{
		s_model = script;
		kind = pet_kind;
		
		BackGround.transform.localPosition = new Vector3(0, 2000, 0);

		//ペットの設定
		PetObject = o_GetPet;
		// Parenting under WalkObject means step 4's move and scale carry the pet, and step 5's
		// destroy of WalkObject removes it too.
		PetObject.transform.parent = WalkObject.transform;
		PetObject.transform.localPosition = new Vector3 (0, 2000, -1);
		PetObject.transform.localScale = new Vector3 (0.7f, 0.7f, 0.7f);
	}

	private void StartFollDownAnimation()
	{
		AttackAnim.SetActive(true);
		AttackAnim.GetComponent<SsSprite>().Play();
		AttackAnim.GetComponent<SsSprite>().AnimationFinished = PlaySetNextAnimationInSSCallBack;
	}

	private void MoveLeftNavi()
	{
		LeftMoveNecoco.renderer.enabled = true;
		LeftMoveNecoco.GetComponent<SsSprite>().Play();
		// When this sprite ends, the sequence advances to step 4.
		LeftMoveNecoco.GetComponent<SsSprite>().AnimationFinished = PlaySetNextAnimationInSSCallBack;
	}

	private void MoveUpNavi()
	{
		Destroy (LeftMoveNecoco);
		UpMoveNecoco.SetActive(true);
		Niguruma.SetActive (true);

		Hashtable moveParameter = new Hashtable();
		moveParameter.Add("y",200);
		moveParameter.Add("time",5f);
		// This move has no oncomplete; the 5-second scale below, started at the same time,
		// advances to step 5.
		iTween.MoveTo(WalkObject,moveParameter);

		Hashtable scaleParameter = new Hashtable();
		scaleParameter.Add("x",0.3f);
		scaleParameter.Add("y",0.3f);
		scaleParameter.Add("time",5f);
		scaleParameter.Add("oncomplete","PlaySetNextAnimation");
		scaleParameter.Add("oncompletetarget",this.gameObject);
		iTween.ScaleTo(WalkObject,scaleParameter);
	}

	private void DisplayResult()
	{
		Destroy (WalkObject);
		ResutBord.SetActive (true);
		ResutBord.GetComponent<SsSprite>().Play();
		// The board's end calls BordAnimationInSSCallBack, which fills in text instead of
		// advancing, so step 5 is the last.
		ResutBord.GetComponent<SsSprite>().AnimationFinished = BordAnimationInSSCallBack;
	}

	private void BordAnimationInSSCallBack(SsSprite sprite)
	{
		// The text is the model's name for kind followed by a fixed suffix; Commit applies it
		// before the text is made visible.
		ResultText.GetComponent<tk2dTextMesh>().text = s_model.GetPetName(kind) + "を\nおしろへ送りました";
		ResultText.GetComponent<tk2dTextMesh>().Commit();
		ResultText.renderer.enabled = true;
	}

	private void PlaySetNextAnimation()
	{
		AnimationStart(now_anim_no + 1);
	}

	private void PlaySetNextAnimationInSSCallBack(SsSprite sprite)
	{
		AnimationStart(now_anim_no + 1);
	}

	private void OnClick()
	{
		if (now_anim_no == DISPLAY_RESULT) {
			// Destroy is deferred to the end of the frame, so click_display still runs.
			Destroy(this.gameObject);
			click_display ();
		}
	}
}
