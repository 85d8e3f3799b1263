/*
 * Plays the result screen as a chain of numbered steps. AnimationStart records the step in
 * now_anim_no and runs it, and each step's completion calls PlaySetNextAnimation, which starts the
 * step one higher. Steps 3 and 4 count up in Update, one unit per frame per bonus, and Update
 * moves on once the counters reach the model's values. The owner must call Init before step 1,
 * SetModelScript before step 3 and the three SetGet*Object methods before step 5, and must assign
 * all four delegates.
 */
using UnityEngine;
using System.Collections;

public class SimpleResultObjectView : MonoBehaviour
{
	public delegate void funcDelegate();

	/// <summary>
	/// Steps run 1 to 6 in play order, and PlaySetNextAnimation relies on each step's successor
	/// being exactly one higher, so renumbering changes the sequence.
	/// </summary>
	public const int DISPLAY_BACKGROUND_AND_BORD = 1;
	public const int DISPLAY_BONUS_BORD = 2;
	public const int DISPLAY_EACH_BONUS_SCORE = 3;
	public const int DISPLAY_TOTAL_BONUS_SCORE = 4;
	public const int DISPLAY_RARE_ITEM = 5;
	public const int DISPLAY_DETAIL_AND_NEXT_BTN = 6;

	public GameObject BackTexture;
	public GameObject TitleBord;
	public GameObject BonusBord;
	public GameObject DetailBtn;
	public GameObject NextBtn;
	public GameObject TurnBonusTxt;
	public GameObject ItemBonusTxt;
	public GameObject EnemyBonusTxt;
	public GameObject ClearBonusTxt;
	public GameObject TotalBonusTxt;
	public GameObject GetPetCountTxt;
	public GameObject GetEvolutionCountTxt;
	public GameObject GetAnimalCountTxt;

	/// <summary>
	/// Per-bonus flags that stay true while Update is still stepping that counter toward its
	/// target.
	/// </summary>
	private bool turn_bonus_anim = false;
	private bool item_bonus_anim = false;
	private bool enemy_bonus_anim = false;
	private bool clear_bonus_anim = false;
	private bool total_bonus_anim = false;
	
	/// <summary>
	/// Values currently on screen during counting; they start at 0, so counting begins from zero.
	/// </summary>
	private int turn_bonus_count = 0;
	private int item_bonus_count = 0;
	private int enemy_bonus_count = 0;
	private int clear_bonus_count = 0;
	private int total_bonus_count = 0;
	
	private int get_turn_bonus;
	private int get_item_bonus;
	private int get_enemy_bonus;
	private int get_clear_bonus;
	private int get_total_bonus;

	private GameObject GetPet;
	/// <summary>
	/// One slide-in x is shared by all three icons: whichever SetGet*Object ran last sets it, so
	/// all three icons end at the same x.
	/// </summary>
	private float icon_pos_x;
	private int get_pet_cnt;

	private GameObject GetEvolution;
	private int get_evolution_cnt;

	private GameObject GetAnimal;
	private int get_animal_cnt;

	public funcDelegate display_btn;
	public funcDelegate skip_btn;
	public funcDelegate skip_end;
	public funcDelegate display_end;

	/// <summary>
	/// Current step; changing it alters what Update checks and which step PlaySetNextAnimation
	/// starts next.
	/// </summary>
	public int now_anim_no = 0;

	private ResultModel s_model;
	private SoundManager s_soundManager;

	/// <summary>
	/// Must run before step 3, because Update and the display steps use the model and sound manager
	/// stored here.
	/// </summary>
	public void SetModelScript(ResultModel p_model)
	{
		this.s_model = p_model;
		this.s_soundManager = SoundManager.GetInstance();
	}
	
	
	void Update()
	{
		if(this.turn_bonus_anim )
		{
			// Reaching the target clears the flag, leaving the final value that was drawn on the
			// previous frame.
			if(this.turn_bonus_count == this.get_turn_bonus)
			{
				this.turn_bonus_anim = false;
				this.turn_bonus_count = get_turn_bonus;
			}
			else
			{
				// Negative targets count down and positive ones count up, one per frame: a target
				// of 3 shows 1, 2, 3 over three frames and stops on the fourth, and a target of 0
				// equals the starting 0 and stops at once.
				if(this.get_turn_bonus < 0)
				{
					this.turn_bonus_count--;
				}
				else if(this.get_turn_bonus != 0)
				{
					this.turn_bonus_count++;
				}
				
				this.SetNumberCount(this.TurnBonusTxt, this.turn_bonus_count);
			}
		}

		if(this.item_bonus_anim )
		{
			if(this.item_bonus_count == this.get_item_bonus)
			{
				this.item_bonus_anim = false;
				this.item_bonus_count = get_item_bonus;
			}
			else
			{
				if(this.get_item_bonus < 0)
				{
					this.item_bonus_count--;
				}
				else if(this.get_item_bonus != 0)
				{
					this.item_bonus_count++;
				}
				
				this.SetNumberCount(this.ItemBonusTxt, this.item_bonus_count);
			}
		}

		if(this.enemy_bonus_anim )
		{
			if(this.enemy_bonus_count == this.get_enemy_bonus)
			{
				this.enemy_bonus_anim = false;
				this.enemy_bonus_count = get_enemy_bonus;
			}
			else
			{
				if(this.get_enemy_bonus < 0)
				{
					this.enemy_bonus_count--;
				}
				else if(this.get_enemy_bonus != 0)
				{
					this.enemy_bonus_count++;
				}
				
				this.SetNumberCount(this.EnemyBonusTxt, this.enemy_bonus_count);
			}
		}

		if(this.clear_bonus_anim )
		{
			if(this.clear_bonus_count == this.get_clear_bonus)
			{
				this.clear_bonus_anim = false;
				this.clear_bonus_count = get_clear_bonus;
			}
			else
			{
				if(this.get_clear_bonus < 0)
				{
					this.clear_bonus_count--;
				}
				else if(this.get_clear_bonus != 0)
				{
					this.clear_bonus_count++;
				}
				
				this.SetNumberCount(this.ClearBonusTxt, this.clear_bonus_count);
			}
		}

		if(this.total_bonus_anim )
		{
			if(this.total_bonus_count == this.get_total_bonus)
			{
				this.total_bonus_anim = false;
				this.total_bonus_count = get_total_bonus;
			}
			else
			{
				// The total only counts upward and plays a sound on every increment, so a total of
				// 120 takes 120 frames and 120 sound calls.
				this.s_soundManager.playSE(define.SE_GET_EXP, 0.0f);

				this.total_bonus_count++;
				
				this.SetNumberCount(this.TotalBonusTxt, this.total_bonus_count);
			}
		}

		// This check runs every frame. In step 3 it advances once all four counters match,
		// including on the frame the last one lands, or at once if every bonus is zero. In step 4
		// it advances when the total matches.
		if(this.now_anim_no == DISPLAY_EACH_BONUS_SCORE 
				&& this.get_turn_bonus == this.turn_bonus_count 
		   && this.get_item_bonus == this.item_bonus_count 
		   && this.get_enemy_bonus == this.enemy_bonus_count 
		   && this.get_clear_bonus == this.clear_bonus_count )
		{
			this.PlaySetNextAnimation();
		}
		else if(this.now_anim_no == DISPLAY_TOTAL_BONUS_SCORE && this.get_total_bonus == this.total_bonus_count)
		{
			this.PlaySetNextAnimation();
		}

	}

	private void SetNumberCount(GameObject obj, int cnt)
	{
		tk2dTextMesh text = obj.GetComponent<tk2dTextMesh>();
		text.text = cnt.ToString();
		text.Commit();
	}

	/// <summary>
	/// Numbers outside 1 to 6 only update now_anim_no and start nothing. Step 6 has no successor,
	/// so the chain ends there.
	/// </summary>
	public void AnimationStart(int play_anim_num)
	{
		this.now_anim_no = play_anim_num;

		switch(play_anim_num)
		{
		case DISPLAY_BACKGROUND_AND_BORD:
			this.DislayBackgroundAndBord();
			break;

		case DISPLAY_BONUS_BORD:
			this.DislayBonusBord();
			break;

		case DISPLAY_EACH_BONUS_SCORE:
			this.DislayEachBonusScore();
			break;

		case DISPLAY_TOTAL_BONUS_SCORE:
			this.DislayTotalBonusScore();
			break;

		case DISPLAY_RARE_ITEM:
			StartCoroutine(DislayRareItem());
			break;

		case DISPLAY_DETAIL_AND_NEXT_BTN:
			this.DisplayDetailAndNextBtn();
			break;
		}
	}

	/// <summary>
	/// Step 1 adds a fade-in component to the background, and when the fade finishes it moves to
	/// step 2. The title board's sprite animation plays alongside without being waited on.
	/// </summary>
	private void DislayBackgroundAndBord()
	{
		this.BackTexture.AddComponent<AnimationAlphaIncrease>();
		this.BackTexture.GetComponent<AnimationAlphaIncrease>().Display();
		this.BackTexture.GetComponent<AnimationAlphaIncrease>().func = new AnimationAlphaIncrease.funcDelegate(this.PlaySetNextAnimation);

		TitleBord.GetComponent<SsSprite>().Play();
	}

	private void DislayBonusBord()
	{
		Hashtable args = new Hashtable();
		args.Add("y", 40);
		args.Add("time", 0.3f);
		// iTween calls the completion method by name on the given target, so renaming
		// PlaySetNextAnimation would break the chain.
		args.Add("oncomplete", "PlaySetNextAnimation");
		args.Add("oncompletetarget", this.gameObject);
		
		iTween.MoveTo(this.BonusBord, args);
	}

	/// <summary>
	/// Step 3 only sets the targets and reveals the texts; Update does the counting and the move to
	/// step 4.
	/// </summary>
	private void DislayEachBonusScore()
	{
		this.get_turn_bonus = s_model.GetTurnBonus();
		this.get_item_bonus = s_model.GetItemBonus();
		this.get_enemy_bonus = s_model.GetEnemyBonus();
		this.get_clear_bonus = s_model.GetClearBonus();

		this.turn_bonus_anim = true;
		this.TurnBonusTxt.renderer.enabled = true;

		this.item_bonus_anim = true;
		this.ItemBonusTxt.renderer.enabled = true;

		this.enemy_bonus_anim = true;
		this.EnemyBonusTxt.renderer.enabled = true;

		this.clear_bonus_anim = true;
		this.ClearBonusTxt.renderer.enabled = true;


	}

	/// <summary>
	/// Stops any counting still running and shows the four final values, so entering step 4 before
	/// counting finishes still leaves the correct numbers.
	/// </summary>
	private void DislayTotalBonusScore()
	{
		this.turn_bonus_anim = false;
		this.SetNumberCount(this.TurnBonusTxt, this.get_turn_bonus);

		this.item_bonus_anim = false;
		this.SetNumberCount(this.ItemBonusTxt, this.get_item_bonus);
						    
		this.enemy_bonus_anim = false;
		this.SetNumberCount(this.EnemyBonusTxt, this.get_enemy_bonus);
						    
		this.clear_bonus_anim = false;
		this.SetNumberCount(this.ClearBonusTxt, this.get_clear_bonus);

		this.TotalBonusTxt.renderer.enabled = true;
		this.get_total_bonus = s_model.GetTotalBonus();
		this.total_bonus_anim = true;
	}

	/// <summary>
	/// Step 5 snaps the total to its final value and calls skip_end. It then slides the pet,
	/// evolution and animal icons to icon_pos_x 0.2 seconds apart, each with its "×count" text, and
	/// after a last 0.2 second wait moves to step 6.
	/// </summary>
	private IEnumerator DislayRareItem()
	{
		this.total_bonus_anim = false;
		this.SetNumberCount(this.TotalBonusTxt, this.get_total_bonus);

		skip_end();

		Hashtable chara_table = new Hashtable();
		chara_table.Add("x", icon_pos_x);
		chara_table.Add("time", 0.2f);
		chara_table.Add("easetype", iTween.EaseType.easeInOutSine);
		
		iTween.MoveTo(GetPet, chara_table);
		
		GetPetCountTxt.GetComponent<tk2dTextMesh>().text = "×" + get_pet_cnt.ToString();
		GetPetCountTxt.GetComponent<tk2dTextMesh>().Commit();
		GetPetCountTxt.renderer.enabled = true;
		
		yield return new WaitForSeconds(0.2f);

		Hashtable evolution_table = new Hashtable();
		evolution_table.Add("x", icon_pos_x);
		evolution_table.Add("time", 0.2f);
		evolution_table.Add("easetype", iTween.EaseType.easeInOutSine);
		
		iTween.MoveTo(GetEvolution, evolution_table);
		
		GetEvolutionCountTxt.GetComponent<tk2dTextMesh>().text = "×" + get_evolution_cnt.ToString();
		GetEvolutionCountTxt.GetComponent<tk2dTextMesh>().Commit();
		GetEvolutionCountTxt.renderer.enabled = true;

		yield return new WaitForSeconds(0.2f);
		
		Hashtable animal_table = new Hashtable();
		animal_table.Add("x", icon_pos_x);
		animal_table.Add("time", 0.2f);
		animal_table.Add("easetype", iTween.EaseType.easeInOutSine);
		
		iTween.MoveTo(GetAnimal, animal_table);
		
		GetAnimalCountTxt.GetComponent<tk2dTextMesh>().text = "×" + get_animal_cnt.ToString();
		GetAnimalCountTxt.GetComponent<tk2dTextMesh>().Commit();
		GetAnimalCountTxt.renderer.enabled = true;
		
		yield return new WaitForSeconds(0.2f);

		this.PlaySetNextAnimation();
	}

	/// <summary>
	/// Step 6 fades in the detail button, whose completion calls EnabledBtn, and slides the next
	/// button to y -400.
	/// </summary>
	private void DisplayDetailAndNextBtn()
	{
		this.DetailBtn.AddComponent<AnimationAlphaIncrease>();
		this.DetailBtn.GetComponent<AnimationAlphaIncrease>().Display();
		this.DetailBtn.GetComponent<AnimationAlphaIncrease>().func = new AnimationAlphaIncrease.funcDelegate(this.EnabledBtn);

		Hashtable args = new Hashtable();
		args.Add("y", -400);
		args.Add("time", 0.2f);
		args.Add("easetype", iTween.EaseType.easeInOutSine);
		
		iTween.MoveTo(this.NextBtn, args);

	}

	public void EnabledBtn()
	{
		this.display_btn();
	}

	private void PlaySetNextAnimation()
	{
		this.AnimationStart(now_anim_no + 1);
	}

	/// <summary>
	/// Records the icon's current world x as its slide-in target, and its count, then parks it at
	/// local x 1000 until step 5 moves it back.
	/// </summary>
	public void SetGetPetObject(GameObject obj, int cnt)
	{
		this.GetPet = obj;
		this.icon_pos_x = obj.transform.position.x;
		this.get_pet_cnt = cnt;

		this.GetPet.transform.localPosition = new Vector3(1000.0f, this.GetPet.transform.localPosition.y, 0.0f);
	}

	public void SetGetEvolutionObject(GameObject obj, int cnt)
	{
		this.GetEvolution = obj;
		this.icon_pos_x = obj.transform.position.x;
		this.get_evolution_cnt = cnt;
		
		this.GetEvolution.transform.localPosition = new Vector3(1000.0f, this.GetEvolution.transform.localPosition.y, 0.0f);
	}
	
	public void SetGetAnimalObject(GameObject obj, int cnt)
	{
		this.GetAnimal = obj;
		this.icon_pos_x = obj.transform.position.x;
		this.get_animal_cnt = cnt;
		
		this.GetAnimal.transform.localPosition = new Vector3(1000.0f, this.GetAnimal.transform.localPosition.y, 0.0f);
	}

	/// <summary>
	/// Resets visuals for step 1: the background and detail button become fully transparent, the
	/// bonus board and next button move to y -1000, and all five bonus texts are hidden.
	/// </summary>
	public void Init()
	{
		tk2dSprite sprite = this.BackTexture.GetComponent<tk2dSprite>();
		sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, 0.0f);

		this.BonusBord.transform.position = new Vector3(this.BonusBord.transform.position.x, -1000.0f, this.BonusBord.transform.position.z);
		
		this.TurnBonusTxt.renderer.enabled = false;
		this.ItemBonusTxt.renderer.enabled = false;
		this.EnemyBonusTxt.renderer.enabled = false;
		this.ClearBonusTxt.renderer.enabled = false;
		this.TotalBonusTxt.renderer.enabled = false;

		sprite = this.DetailBtn.GetComponent<tk2dSprite>();
		sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, 0.0f);

		this.NextBtn.transform.position = new Vector3(this.NextBtn.transform.position.x, -1000.0f, this.NextBtn.transform.position.z);
	}

	/// <summary>
	/// Slides the whole view to y -1000 and then calls display_end, which must be set beforehand.
	/// </summary>
	public void FadeOut()
	{
		Hashtable args = new Hashtable();
		args.Add("y", -1000);
		args.Add("time", 0.2f);
		args.Add("oncomplete", "FadeoutAnimComplete");
		args.Add("easetype", iTween.EaseType.easeInOutSine);
		
		iTween.MoveTo(this.gameObject, args);
	}
	
	private void FadeoutAnimComplete()
	{
		display_end();
	}

	//ボタン処理
	void OnDown()
	{
	}
	void OnUp()
	{
	}
	void OnClick()
	{
		this.skip_btn();
	}
}
