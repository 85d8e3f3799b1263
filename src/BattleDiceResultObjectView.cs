/*
 * Shows the outcome of the two battle dice. SetResultSkillInfo reads the skill kinds and level
 * from the BattleModel on the main battle object and picks sprites to match. MoveObject flies both
 * panels in along named iTween paths. When D1's move completes, FadeOutObject sends both panels
 * off to opposite sides and finally destroys this object.
 */
using UnityEngine;
using System.Collections;

public class BattleDiceResultObjectView : MonoBehaviour {

	//スキル属性
	const int NORMAL = 0;
	const int THUNDER = 1;
	const int GREEN = 2;
	const int WATER = 3;
	const int FIRE = 4;
	//スキル種類
	const int SUKA = 1;
	const int RECOVER = 2;
	const int ABSORB = 3;
	const int WHOLE = 4;
	const int CONTINUOUS = 5;
	const int SPECIAL = 6;
	/// <summary>
	/// These values match the cases that SetSkillAttackKindSprite switches on. No constant here
	/// equals 0, so a kind of 0 leaves the sprite unchanged.
	/// </summary>
	const int NORMAL_KIND = 7;
	
	public GameObject D1;
	public GameObject D2;
	public GameObject D1_skill;
	public GameObject D1_skill_lv;
	public GameObject D2_skill;
	GameObject[] skill_array;

	void Awake() {
		// Built in Awake from the inspector fields, so those fields must be assigned before the
		// object wakes. Index 0 receives an attribute sprite and index 1 a kind sprite.
		skill_array = new GameObject[2]{D1_skill, D2_skill};

	}

	public void SetResultSkillInfo(){
		// Find runs on every call, and the main battle object must exist and hold a BattleModel.
		BattleModel s_model = GameObject.Find(define.BATTLE_MAIN_OBJECT_NAME).GetComponent<BattleModel>();
		int d1 = s_model.GetDependDiceSkillKind(define.DICE_KIND_BATTLE_1);
		int d2 = s_model.GetDependDiceSkillKind(define.DICE_KIND_BATTLE_2);
		int[] info_array = {d1, d2};
		// For example, d1 = 3 and d2 = 5 put attack1_water on D1_skill and attack2_continuous on
		// D2_skill.
		for (int i=0; i<skill_array.Length; i++){
			if (i == 0){
				SetSkillAttributeSprite(skill_array[i], info_array[i]);
			}
			else {
				SetSkillAttackKindSprite(skill_array[i], info_array[i]);
			}
		}
		SetSkillLvNumber(D1_skill_lv, s_model.GetDependDiceLv());
	}

	public void MoveObject(){
		Hashtable h1 = new Hashtable();					
		h1.Add("path", iTweenPath.GetPath("FrameInPath_skill1"));
		h1.Add("time", 1.0f);
		h1.Add("oncomplete", "FadeOutObject");
		h1.Add("oncompletetarget", this.gameObject);
		
		// Only D1's move triggers FadeOutObject. Both moves take 1.0 second, so D2 has arrived by
		// the time it runs.
		iTween.MoveTo(D1, h1);
		
		Hashtable h2 = new Hashtable();					
		h2.Add("path", iTweenPath.GetPath("FrameInPath_skill2"));
		h2.Add("time", 1.0f);
		
		iTween.MoveTo(D2, h2);
	}

	void FadeOutObject(){
		Vector3[] path = new Vector3[2];
		// D1 arcs up and leaves to the left at x = -655, while D2 mirrors it to the right at x =
		// 655, both after a 0.5-second pause.
		path[0].Set(-500, 150, 0);
		path[1].Set(-655, 0, 0);
		
		Hashtable h1 = new Hashtable();
		h1.Add("delay", 0.5f);
		h1.Add("path", path);
		h1.Add("time", 0.2f);
		h1.Add("easetype", iTween.EaseType.easeInOutSine);
		// iTween calls this method by name on oncompletetarget, so the string must match
		// DestaroyObject exactly or the object is never destroyed.
		h1.Add("oncomplete", "DestaroyObject");
		h1.Add("oncompletetarget", this.gameObject);
		
		iTween.MoveTo(D1, h1);
		
		Vector3[] path2 = new Vector3[2];
		path2[0].Set(500, 150, 0);
		path2[1].Set(655, 0, 0);
		
		Hashtable h2 = new Hashtable();
		h2.Add("delay", 0.5f);
		h2.Add("path", path2);
		h2.Add("time", 0.2f);
		h2.Add("easetype", iTween.EaseType.easeInOutSine);
		
		iTween.MoveTo(D2, h2);
	}

	void DestaroyObject(){
		Destroy(this.gameObject);
	}

	public void SetSkillAttributeSprite(GameObject obj, int kind){
		// Any kind outside 0 to 4 falls to default and leaves the current sprite in place.
		switch (kind){
		case NORMAL:
			obj.GetComponent<tk2dSprite>().SetSprite("attack1_normal");
			break;
		case THUNDER:
			obj.GetComponent<tk2dSprite>().SetSprite("attack1_thunder");
			break;
		case GREEN:
			obj.GetComponent<tk2dSprite>().SetSprite("attack1_green");
			break;
		case WATER:
			obj.GetComponent<tk2dSprite>().SetSprite("attack1_water");
			break;
		case FIRE:
			obj.GetComponent<tk2dSprite>().SetSprite("attack1_fire");
			break;
		default :
			break;
		}
	}

	public void SetSkillAttackKindSprite(GameObject obj, int kind){
		switch (kind){
		case SUKA:
			obj.GetComponent<tk2dSprite>().SetSprite("attack2_ska");
			break;
		case RECOVER:
			obj.GetComponent<tk2dSprite>().SetSprite("attack2_recover");
			break;
		case ABSORB:
			obj.GetComponent<tk2dSprite>().SetSprite("attack2_absorb");
			break;
		case WHOLE:
			obj.GetComponent<tk2dSprite>().SetSprite("attack2_whole");
			break;
		case CONTINUOUS:
			obj.GetComponent<tk2dSprite>().SetSprite("attack2_continuous");
			break;
		case SPECIAL:
			obj.GetComponent<tk2dSprite>().SetSprite("attack2_special");
			break;
		case NORMAL_KIND:
			obj.GetComponent<tk2dSprite>().SetSprite("attack2_normal");
			break;
		default :
			break;
		}
	}

	public void SetSkillLvNumber(GameObject obj, int lv){
		tk2dTextMesh mesh = obj.GetComponent<tk2dTextMesh>();
		mesh.text = lv.ToString();
		mesh.Commit();
	}
}
