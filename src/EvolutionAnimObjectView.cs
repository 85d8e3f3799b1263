/*
 * Plays a numbered evolution sequence in which each step ends by calling AnimationStart with
 * now_anim_no plus one. A step ends when its sprite animation, tween or timed coroutine finishes.
 * SetModelScript, SetBeforePetObject and SetAfterPetObject must run before AnimationStart(1),
 * because later steps read s_model and both pet objects. The chain runs from 1 to 6; step 6 starts
 * a sprite with no finish callback, so it stops there and hands touch back through touch_enable
 * after 0.2 seconds. Steps destroy objects that earlier steps finished with, and Onclick reports
 * end_evolution and removes the whole view.
 */
using System.Collections;
using UnityEngine;


public class EvolutionAnimObjectView : MonoBehaviour
{
	
	private GameObject BeforePetSS;
	private GameObject AfterPetSS;

	/// <summary>
	/// Step numbers for AnimationStart; they must stay consecutive, because every step advances by
	/// adding one to now_anim_no.
	/// </summary>
	public const int DISPLAY_BACKGROUND = 1;
	public const int DISPLAY_PET = 2;
	public const int PET_MOVE = 3;
	public const int DISPLAY_FRONT_SPRITE = 4;
	public const int UPDATE_BACKLAYER = 5;
	public const int DISPLAY_LOOP_BACKLAYER = 6;
	
	public GameObject BackGroundSS;
	public GameObject FrontSpriteSS;
	public GameObject Content;
	public GameObject BeforeName;
	public GameObject AfterName;

	public delegate void funcDelegate();
	public funcDelegate2 touch_enable;
	public funcDelegate end_evolution;
	
	public delegate void funcDelegate2(GameObject obj);
	
	/// <summary>
	/// The last step passed to AnimationStart, which both advance callbacks read to pick the next
	/// step.
	/// </summary>
	private int now_anim_no;

	private PetDetailModel s_model;

	private SoundManager s_soundManager;

	// Method Area

	private void Awake()
	{
		s_soundManager = SoundManager.GetInstance();
	}

	public void SetModelScript(PetDetailModel p_model)
	{
		s_model = p_model;
	}

	public void SetBeforePetObject(GameObject obj)
	{
		BeforePetSS = obj;
		BeforePetSS.transform.parent = this.transform;
		// Starts 800 units up so that step 2 can drop it to y 0.
		BeforePetSS.transform.localPosition = new Vector3 (0, 800, -3);
		BeforePetSS.transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f);
	}

	public void SetAfterPetObject(GameObject obj)
	{
		AfterPetSS = obj;
		// Stays hidden until 0.3 seconds into step 4, placed at y 0 where step 2 leaves the old
		// pet.
		AfterPetSS.renderer.enabled = false; 
		AfterPetSS.transform.parent = this.transform;
		AfterPetSS.transform.localPosition = new Vector3 (0, 0, -3);
		AfterPetSS.transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f);
	}

	public void AnimationStart(int play_anim_num)
	{
		now_anim_no = play_anim_num;
		// Values outside 1 to 6 record now_anim_no and start nothing.
		switch(play_anim_num)
		{
		case DISPLAY_BACKGROUND://1
			DisplayBackGround();
			break;
		case DISPLAY_PET://2
			DisplayPet();
			break;
		case PET_MOVE://3
			PetMove();
			break;
		case DISPLAY_FRONT_SPRITE://4
			DisplayFrontSprite();
			break;
		case UPDATE_BACKLAYER://5
			UpdateBackLayer();
			break;
		case DISPLAY_LOOP_BACKLAYER://6
			DisplayLoopBackLayer(s_model);
			break;
		default:
			break;
		}
	}

	private void DisplayBackGround()
	{
		BackGroundSS.GetComponent<SsSprite>().Play();
		// When the background sprite ends, this callback advances to step 2.
		BackGroundSS.GetComponent<SsSprite>().AnimationFinished = PlaySetNextAnimationInSSCallBack;
	}
	
	private void DisplayPet()
	{
		s_soundManager.playSE(define.SE_GROWTH, 0);
		BeforePetSS.GetComponent<SsSprite>().Pause();
		Hashtable parameter = new Hashtable();
		parameter.Add("y",0f);
		parameter.Add("time",0.8f);
		// After the 0.8-second drop, iTween calls PlaySetNextAnimation by name on this GameObject,
		// which starts step 3.
		parameter.Add("oncomplete","PlaySetNextAnimation");
		parameter.Add("oncompletetarget",this.gameObject);
		iTween.MoveTo(BeforePetSS,parameter);
	}

	private void PetMove()
	{
		// The first tween shifts the pet to x -10, and the second swings it toward x 10 in a
		// ping-pong loop that never finishes on its own; the loop ends when step 4 destroys
		// BeforePetSS.
		iTween.MoveTo(BeforePetSS, iTween.Hash("x", -10f, "speed", 500f));
		iTween.MoveTo(BeforePetSS, iTween.Hash("x", 10f ,"speed", 500f, "loopType", "pingPong", "easeType", "easeOutQuad"));
		// Step 3 advances on a fixed 0.5-second timer rather than a tween callback.
		StartCoroutine(AdjustTime(0.5f));
	}

	private IEnumerator AdjustTime(float time)
	{
		yield return new WaitForSeconds(time);
		PlaySetNextAnimation();
	}

	private void DisplayFrontSprite()
	{
		// Removing the old pet here also ends its looping tween from step 3.
		Destroy(BeforePetSS);

		FrontSpriteSS.renderer.enabled = true;
		FrontSpriteSS.GetComponent<SsSprite>().Play();
		FrontSpriteSS.GetComponent<SsSprite>().AnimationFinished = PlaySetNextAnimationInSSCallBack;
		// The after-pet appears 0.3 seconds in while the front sprite keeps playing; the sprite's
		// end, not this coroutine, advances to step 5.
		StartCoroutine(DisplayEvolutionPet(0.3f));
	}

	private IEnumerator DisplayEvolutionPet(float time)
	{
		yield return new WaitForSeconds(time);
		AfterPetSS.renderer.enabled = true;
	}

	private void UpdateBackLayer()
	{
		Destroy(FrontSpriteSS);
		
		GameObject s_backlayer = GameObject.Find(define.PETDETAIL_MAIN_OBJECT_NAME).GetComponent<PetDetailObjectFactory>().CreateEvolutionAnim1Object();
		s_backlayer.transform.parent = this.transform;
		s_backlayer.transform.localPosition = new Vector3 (0, 0, -1);
		s_backlayer.GetComponent<SsSprite>().Play();
		// The new layer sits at z -1 under this view, and the end of its sprite advances to step
		// 6.
		s_backlayer.GetComponent<SsSprite>().AnimationFinished = PlaySetNextAnimationInSSCallBack;
	}

	private void DisplayLoopBackLayer(PetDetailModel s_model)
	{
		Destroy(BackGroundSS);

		// Releases assets that are no longer referenced before the loop layer is created.
		Resources.UnloadUnusedAssets();
		
		GameObject loop_backlayer = GameObject.Find(define.PETDETAIL_MAIN_OBJECT_NAME).GetComponent<PetDetailObjectFactory>().CreateEvolutionAnim2Object();
		loop_backlayer.transform.parent = this.transform;
		loop_backlayer.transform.localPosition = new Vector3 (0, 0, -1);
		loop_backlayer.renderer.enabled = true; 
		// No AnimationFinished is assigned, so this loop layer ends the step chain.
		loop_backlayer.GetComponent<SsSprite>().Play();
		Content.SetActive(true);

		//文字のセットはここ
		BeforeName.GetComponent<tk2dTextMesh>().text = s_model.GetEvolutionPetName() + "が";
		// Both names come from s_model, so SetModelScript must have run before step 6; the
		// before-name ends with a fixed suffix.
		AfterName.GetComponent<tk2dTextMesh>().text = s_model.GetAfterEvolutionPetName();
		BeforeName.renderer.enabled = true;
		AfterName.renderer.enabled = true;

		// Touch is handed back through touch_enable only 0.2 seconds after the names appear.
		StartCoroutine(TouchEnable(0.2f));
	}

	private IEnumerator TouchEnable(float time)
	{
		yield return new WaitForSeconds(time);
		touch_enable(this.gameObject);
	}

	/*------------ 共通 --------------*/

	private void PlaySetNextAnimation()
	{
		// Serves as the iTween oncomplete target by name and as the end of the timer coroutine;
		// for example, when called at step 2 it starts step 3.
		AnimationStart(now_anim_no + 1);
	}
	
	private void PlaySetNextAnimationInSSCallBack(SsSprite sprite)
	{
		AnimationStart(now_anim_no + 1);
	}
	
	private void Onclick()
	{
		// end_evolution runs before the destroy, and Destroy only takes effect at the end of the
		// frame.
		end_evolution();
		GameObject.Destroy(this.gameObject);
	}
}
