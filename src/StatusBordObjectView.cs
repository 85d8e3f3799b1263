/*
 * Fills the pet status board with level, power, defence, HP and food use, plus the gain in each
 * stat between two levels, and slides the board into place. SetValuse takes a CommonModel and
 * decides by scene how to find the earlier level. In the result scene the model is cast to
 * ResultModel and its stored level is used; otherwise it is cast to PetDetailModel and the level
 * is derived from its stored experience. The later level is always derived from the pet's current
 * experience, and the model computes each gain from the two levels.
 */
using UnityEngine;
using System.Collections;

public class StatusBordObjectView : MonoBehaviour 
{

	public GameObject Lv;
	public GameObject Power;
	public GameObject UpPower;
	public GameObject Defence;
	public GameObject UpDefence;
	public GameObject HP;
	public GameObject UpHP;
	public GameObject Eat;
	public GameObject UpEat;

	public GameObject SkillObject;
	public GameObject HomeBtn;

	private ResultModel s_model;

	public void SetValuse(CommonModel s_model)
	{
		Lv.GetComponent<tk2dTextMesh>().text = s_model.GetPlayPetLv().ToString();
		Lv.GetComponent<tk2dTextMesh>().Commit();
		
		Power.GetComponent<tk2dTextMesh>().text = s_model.GetPlayPetPower().ToString();
		Power.GetComponent<tk2dTextMesh>().Commit();
		
		// The casts fix which model type each scene must pass: a model that is not a ResultModel
		// in the result scene, or not a PetDetailModel elsewhere, throws InvalidCastException.
		if(define.SCENE_RESULT == s_model.GetScene())
		{
			// Gain arguments are the earlier level, then the later level: a stored level of 5 with
			// current experience worth level 7 gives the power gain from 5 to 7.
			UpPower.GetComponent<tk2dTextMesh>().text = s_model.GetUpPowerValue(((ResultModel)s_model).GetThisScreenLv(), s_model.GetPLayPetLv(s_model.GetPlayPetNowExp())).ToString();
			UpPower.GetComponent<tk2dTextMesh>().Commit();
			
			Defence.GetComponent<tk2dTextMesh>().text = s_model.GetPlayPetDefence().ToString();
			Defence.GetComponent<tk2dTextMesh>().Commit();
			
			UpDefence.GetComponent<tk2dTextMesh>().text = s_model.GetUpDefenceValue(((ResultModel)s_model).GetThisScreenLv(), s_model.GetPLayPetLv(s_model.GetPlayPetNowExp())).ToString();
			UpDefence.GetComponent<tk2dTextMesh>().Commit();
			
			HP.GetComponent<tk2dTextMesh>().text = s_model.GetPlayPetHP().ToString();
			HP.GetComponent<tk2dTextMesh>().Commit();
			
			UpHP.GetComponent<tk2dTextMesh>().text = s_model.GetUpHPValue(((ResultModel)s_model).GetThisScreenLv(), s_model.GetPLayPetLv(s_model.GetPlayPetNowExp())).ToString();
			UpHP.GetComponent<tk2dTextMesh>().Commit();
			
			Eat.GetComponent<tk2dTextMesh>().text = s_model.GetPlayPetEatFood().ToString();
			Eat.GetComponent<tk2dTextMesh>().Commit();
			
			UpEat.GetComponent<tk2dTextMesh>().text =s_model.GetUpFoodEatValue(((ResultModel)s_model).GetThisScreenLv(), s_model.GetPLayPetLv(s_model.GetPlayPetNowExp())).ToString();
			UpEat.GetComponent<tk2dTextMesh>().Commit();
		}
		else
		{
			UpPower.GetComponent<tk2dTextMesh>().text = s_model.GetUpPowerValue(s_model.GetPLayPetLv(((PetDetailModel)s_model).GetThisSceneExp()), s_model.GetPLayPetLv(s_model.GetPlayPetNowExp())).ToString();
			UpPower.GetComponent<tk2dTextMesh>().Commit();
			
			Defence.GetComponent<tk2dTextMesh>().text = s_model.GetPlayPetDefence().ToString();
			Defence.GetComponent<tk2dTextMesh>().Commit();
			
			UpDefence.GetComponent<tk2dTextMesh>().text = s_model.GetUpDefenceValue(s_model.GetPLayPetLv(((PetDetailModel)s_model).GetThisSceneExp()), s_model.GetPLayPetLv(s_model.GetPlayPetNowExp())).ToString();
			UpDefence.GetComponent<tk2dTextMesh>().Commit();
			
			HP.GetComponent<tk2dTextMesh>().text = s_model.GetPlayPetHP().ToString();
			HP.GetComponent<tk2dTextMesh>().Commit();
			
			UpHP.GetComponent<tk2dTextMesh>().text = s_model.GetUpHPValue(s_model.GetPLayPetLv(((PetDetailModel)s_model).GetThisSceneExp()), s_model.GetPLayPetLv(s_model.GetPlayPetNowExp())).ToString();
			UpHP.GetComponent<tk2dTextMesh>().Commit();
			
			Eat.GetComponent<tk2dTextMesh>().text = s_model.GetPlayPetEatFood().ToString();
			Eat.GetComponent<tk2dTextMesh>().Commit();
			
			UpEat.GetComponent<tk2dTextMesh>().text =s_model.GetUpFoodEatValue(s_model.GetPLayPetLv(((PetDetailModel)s_model).GetThisSceneExp()), s_model.GetPLayPetLv(s_model.GetPlayPetNowExp())).ToString();
			UpEat.GetComponent<tk2dTextMesh>().Commit();
		}
	}



	public void DisplayAnim()
	{
		Hashtable args = new Hashtable();
		args.Add("x", 0);
		args.Add("time", 0.2f);
		args.Add("oncomplete", "StatusBordAnimComplete");
		args.Add("oncompletetarget", this.gameObject);

		// Moves the board to world x 0 over 0.2 seconds; the completion handler is empty, so
		// nothing follows the slide.
		iTween.MoveTo(this.gameObject, args);
	}

	private void StatusBordAnimComplete()
	{

	}

}
