/*
 * Plays a four-step growth sequence in which each step's end calls AnimationStart with now_anim_no
 * plus one. SetPetObject must run first, because it places the pet and fills the status board from
 * the model. Step 3 hands off to start_effect and waits three seconds before moving on. After step
 * 4 the chain reaches 5, which starts nothing, and clicks from step 4 onward end the view through
 * end_growth.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class GrowthAnimObjectView : MonoBehaviour 
{
	
	private GameObject PetSS;
	
	public GameObject BackGroundSS;
	public GameObject StatusBord;
	public GameObject SkillObject;

	public const int DISPLAY_BACKGROUND = 1;
	public const int DISPLAY_PET = 2;
	public const int START_EFFECT = 3;
	public const int DISPLAY_STATUS = 4;
	
	public delegate void funcDelegate(GameObject obj);
	public funcDelegate start_effect;
	
	public delegate void funcDelegate2();
	public funcDelegate2 end_growth;
	// 成長処理終了
	
	private int now_anim_no;

	private SoundManager s_soundManager;

	// Method Area

	private void Awake()
	{
		s_soundManager = SoundManager.GetInstance();
	}
	
	public void SetPetObject(GameObject obj, CommonModel s_model)
	{
		PetSS = obj;
		PetSS.transform.parent = this.transform;
		// Starts 800 units up so that step 2 can drop it to y 50.
		PetSS.transform.localPosition = new Vector3 (0, 800, -1);
		PetSS.transform.localScale = new Vector3 (0.8f, 0.8f, 0.8f);
		StatusBord.GetComponent<StatusBordObjectView>().SetValuse(s_model);
	}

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
		case START_EFFECT://3
			StartEffect();
			break;
		case DISPLAY_STATUS://4
			DisplayStatus();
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
		// ペットの動き
		Hashtable parameter = new Hashtable();
		parameter.Add("y",50f);
		parameter.Add("time",0.8f);
		// After the 0.8-second drop, iTween calls PlaySetNextAnimation by name, which starts step
		// 3.
		parameter.Add("oncomplete","PlaySetNextAnimation");
		parameter.Add("oncompletetarget",this.gameObject);
		iTween.MoveTo(PetSS,parameter);
	}
	
	private void StartEffect()
	{
		// The delegate receives this GameObject, but the sequence does not wait on it; it advances
		// only when the 3-second timer ends.
		start_effect (this.gameObject);
		// 時間調節のために遅延処理を行う
		StartCoroutine(AdjustAnimation(3f));
	}
	
	private void DisplayStatus()
	{
		// ペットがスライドして消えるアニメーション
		Hashtable petParameter = new Hashtable();
		petParameter.Add("y",-310f);
		petParameter.Add("time",0.3f);
		// This tween has no oncomplete; only the board's tween below, which also takes 0.3
		// seconds, advances the sequence.
		iTween.MoveTo(PetSS,petParameter);

		// ステータス表示ボードが上にスライドするアニメーション
		Hashtable statusparameter = new Hashtable();
		statusparameter.Add("y",-38);
		statusparameter.Add("time",0.3f);
		// When this completes, now_anim_no becomes 5, which matches no case.
		statusparameter.Add("oncomplete","PlaySetNextAnimation");
		statusparameter.Add("oncompletetarget",this.gameObject);
		iTween.MoveTo(StatusBord, statusparameter);
	}
	
	public void SetSkillPosition(List<GameObject> skillList)
	{
		SkillObject.GetComponent<ResultLearnSkillObjectView>().SetPosition(skillList);
	}

	private IEnumerator AdjustAnimation(float time)
	{
		yield return new WaitForSeconds(time);
		PlaySetNextAnimation();
	}

	/*------------ 共通 --------------*/
	
	private void PlaySetNextAnimationInSSCallBack(SsSprite sprite)
	{
		AnimationStart(now_anim_no + 1);
	}
	
	private void PlaySetNextAnimation()
	{
		AnimationStart(now_anim_no + 1);
	}

	private void OnClick()
	{
		// ローテーション表示している時に反応しないように
		if (now_anim_no < DISPLAY_STATUS) {
			return;
		}

		end_growth();
		GameObject.Destroy(this.gameObject);
	}
}
