/*
 * Drives the two-dice roll in battle. SetDiceSurface reads skill kinds and levels from the
 * BattleModel found by name and puts matching sprites on all twelve faces. It also fills level
 * texts for die 1. SetDiceMoveing pushes both dice and subscribes to each die's result. Once both
 * dice have reported a nonzero value, decision_value gets the pair. After 0.5 seconds
 * shaking_dice_complete runs and the object destroys itself.
 */
using UnityEngine;
using System.Collections;

public class ShakingBattleDiceAllItemObjectView : MonoBehaviour {

	public delegate void funcDelegate ();
	public delegate void funcDelegate2 (int dice1, int dice2);
	
	/// <summary>
	/// Skill kind codes for the second die's faces, matched in the switch in SetDiceSurface.
	/// </summary>
	const int SUKA_DICE = 1;
	const int RECOVER_DICE = 2;
	const int ABSORB_DICE = 3;
	const int WHOLE_DICE = 4;
	const int CONTINUOUS_DICE = 5;
	const int SPECIAL_DICE = 6;
	const int NORMAL_KIND_DICE = 7;
	
	/// <summary>
	/// 0 means the die has not reported yet; DicisitionValue waits until both are nonzero.
	/// </summary>
	public int dice1_value;
	public int dice2_value;
	
	public GameObject Dice_1;
	public GameObject Dice_2;
	
	// 表示面
	public GameObject d1_surface_1;
	public GameObject d1_surface_2;
	public GameObject d1_surface_3;
	public GameObject d1_surface_4;
	public GameObject d1_surface_5;
	public GameObject d1_surface_6;

	public GameObject d2_surface_1;
	public GameObject d2_surface_2;
	public GameObject d2_surface_3;
	public GameObject d2_surface_4;
	public GameObject d2_surface_5;
	public GameObject d2_surface_6;
	
	// 現在の表示Lv
	public GameObject d1_lv_1;
	public GameObject d1_lv_2;
	public GameObject d1_lv_3;
	public GameObject d1_lv_4;
	public GameObject d1_lv_5;
	public GameObject d1_lv_6;
	
	
	public funcDelegate shaking_dice_complete;
	public funcDelegate2 decision_value;
	
	/// <summary>
	/// Indexes 0 to 5 hold die 1's faces 1 to 6 and indexes 6 to 11 hold die 2's; both arrays are
	/// built in Awake, before any public call.
	/// </summary>
	private GameObject[] surface_array;
	private GameObject[] lv_array;
	
	void Awake() {
		surface_array = new GameObject[]{
			d1_surface_1, d1_surface_2, d1_surface_3, d1_surface_4, d1_surface_5, d1_surface_6,
			d2_surface_1, d2_surface_2, d2_surface_3, d2_surface_4, d2_surface_5, d2_surface_6
		};
		
		lv_array = new GameObject[]{
			d1_lv_1, d1_lv_2, d1_lv_3, d1_lv_4, d1_lv_5, d1_lv_6
		};
	}
	
	
	//
	// ModeL内のさいころ情報からそれぞれの表示するメッセージをセット
	//
	public void SetDiceSurface() {
		
		BattleModel battle_model = GameObject.Find(define.BATTLE_MAIN_OBJECT_NAME).GetComponent<BattleModel>();
		
		// The face number is (i % 6) + 1, so i = 8 asks for die 2, face 3.
		for( int i = 0; i < 12; i ++ ) {
			
			string anim_name = string.Empty;
			
			if(i < 6) {
				
				// Die 1 faces carry an attack attribute, mapped through define constants.
				int skill_kind = battle_model.GetDiceSkillKind(define.DICE_KIND_BATTLE_1, (i % 6) + 1);
				
				if( define.BATTLE_DICE1_SKILL_NORMAL == skill_kind ) {
					anim_name = "attack_normal";
				}
				else if( define.BATTLE_DICE1_SKILL_THUNDER == skill_kind ) {
					anim_name = "attack_thunder";
				}
				else if( define.BATTLE_DICE1_SKILL_GREEN == skill_kind ) {
					anim_name = "attack_green";
				}
				else if( define.BATTLE_DICE1_SKILL_WATER == skill_kind ) {
					anim_name = "attack_water";
				}
				else if( define.BATTLE_DICE1_SKILL_FIRE == skill_kind ) {
					anim_name = "attack_fire";
				}	
			}
			else {
				
				// Die 2 faces carry an attack style, mapped through the constants declared above.
				int skill_kind = battle_model.GetDiceSkillKind(define.DICE_KIND_BATTLE_2, (i % 6) + 1);
				
				switch( skill_kind ) {
					case SUKA_DICE:
						anim_name = "attack_ska";
						break;
					case RECOVER_DICE:
						anim_name = "attack_recover";
						break;
					case ABSORB_DICE:
						anim_name = "attack_absorb";
						break;
					case WHOLE_DICE:
						anim_name = "attack_whole";
						break;
					case CONTINUOUS_DICE:
						anim_name = "attack_continuous";
						break;
					case SPECIAL_DICE:
						anim_name = "attack_special";
						break;
					case NORMAL_KIND_DICE:
						anim_name = "attack_normal_kind";
						break;
					default:
						break;	
				}
			}
			
			surface_array[i].GetComponent<tk2dSprite>().SetSprite(anim_name);
		}
		
		// Levels are shown for die 1 only; here (i % 6) + 1 is just i + 1.
		for( int i = 0; i < 6; i ++ ) {

			int skill_lv = battle_model.GetDiceSkillLv( (i % 6) + 1 );
			
			lv_array[i].GetComponent<tk2dTextMesh>().text = skill_lv.ToString();
			// Commit rebuilds the text mesh so the new level appears.
			lv_array[i].GetComponent<tk2dTextMesh>().Commit();
		}
	}
	
	
	//
	// さいころの動き開始
	//
	public void SetDiceMoveing() {
		// dice 1
		Dice_1.rigidbody.AddForce( 3, -30, 0, ForceMode.VelocityChange );
		// VelocityChange adds the velocity at once, ignoring mass; die 2 gets the mirrored x push
		// so the dice move toward opposite sides.
		Dice_1.GetComponent<DiceObjectView>().decision_value = DicisitionValue; // 値取得
		
		// dice 2
		Dice_2.rigidbody.AddForce( -3, -30, 0, ForceMode.VelocityChange );
		Dice_2.GetComponent<DiceObjectView>().decision_value = DicisitionValue; // 値取得
	} 
	
	//
	// サイダイスの値をもとに、そのサイコロLvの面が表示されるように角度を決定する
	//
	private void SetDiceAngle( int dice_no, GameObject obj ) {

		//　Decision_Valueで一回取得しているので、値被りを防ぐ為、新たに取得
		BattleModel s_model = GameObject.Find(define.BATTLE_MAIN_OBJECT_NAME).GetComponent<BattleModel>();
		int tmp = s_model.GetDiceNo(dice_no);

		if (tmp == 1) {
			obj.transform.eulerAngles = new Vector3(-90,0,0.1f);
		}
		else if (tmp == 2) {
			obj.transform.eulerAngles = new Vector3(180,0,0.1f);
		}
		else if (tmp == 3) {
			obj.transform.eulerAngles = new Vector3(0,0,270.1f);
		}
		else if (tmp == 4) {
			obj.transform.eulerAngles = new Vector3(0,0,90.1f);
		}
		else if (tmp == 5) {
			obj.transform.eulerAngles = new Vector3(0,0,0.1f);
		}
		else if (tmp == 6) {
			obj.transform.eulerAngles = new Vector3(90,0,0.1f);
		}
	}
	
	//
	// 判定用の値に帰る
	//
	private void DicisitionValue( int dice_no, int value ) {
		
		// Stores the value in the slot of the die that reported; other dice_no values are ignored.
		if( dice_no == 1 ) {
			dice1_value = value;
		}
		else if( dice_no == 2 ) {
			dice2_value = value;
		}
		
		if( dice1_value != 0 && dice2_value != 0 ) {
			decision_value(dice1_value, dice2_value);
			StartCoroutine(DestroyObject());
		}
	}
	
	
	//
	// オブジェクト削除
	//
	private IEnumerator DestroyObject() {
		// The pause leaves the settled dice visible before completion is reported and this object
		// is destroyed.
		yield return new WaitForSeconds(0.5f);
		shaking_dice_complete();
		Destroy(this.gameObject);
	}
}
