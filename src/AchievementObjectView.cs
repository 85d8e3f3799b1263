/*
 * Fills four achievement condition labels from a PetDetailModel and parents stamp objects under
 * one of four slot objects. Awake gathers the label objects into an array indexed 0 to 3, so
 * SetAchievementContetnt must run after Awake. Array slot i shows the model's achievement number
 * i+1.
 */
using UnityEngine;

public class AchievementObjectView : MonoBehaviour
{

	public GameObject Achievement_1;		// スタンプ置く場所
	public GameObject Achievement_1_txt;	// 到達条件ラベル
	public GameObject Achievement_2;		// スタンプ置く場所
	public GameObject Achievement_2_txt;	// 到達条件ラベル
	public GameObject Achievement_3;		// スタンプ置く場所
	public GameObject Achievement_3_txt;	// 到達条件ラベル
	public GameObject Achievement_4;		// スタンプ置く場所
	public GameObject Achievement_4_txt;	// 到達条件ラベル

	private GameObject[] achi_array;

	void Awake()
	{
		// Index i matches achievement number i+1 in the model, e.g. Achievement_3_txt sits at
		// index 2.
		achi_array = new GameObject[4] {Achievement_1_txt , Achievement_2_txt , Achievement_3_txt , Achievement_4_txt };
	}

	public void SetAchievementContetnt(PetDetailModel s_model)
	{


		for (int i = 0; i < 4 ; i++)
		{
			// content stays empty when kind matches none of the three branches, and that label
			// then keeps whatever text it already had.
			string content = string.Empty;

			string kind = s_model.GetAchievementKind(i+1);

			string achievemnt_val;
			int enemy_id;
			// マップ
			if (define.XML_ACHIEVEMENT_MAP == kind)
			{
				achievemnt_val = s_model.GetAchievementValue(i+1);
				
				content += s_model.GetMapTitleContent(achievemnt_val) + "STAGE" + s_model.GetStageString(achievemnt_val) + "をクリア";


			}

			// レベル
			else if (define.XML_ACHIEVEMENT_LV == kind)
			{
				content += "レベル" + s_model.GetAchievementValue(i+1) +"をこえた";
			}

			// 討伐
			else if(define.XML_ACHIEVEMENT_ENEMY == kind )
			{
				// int.Parse throws if the value is not an integer string, which stops the loop for
				// the remaining labels.
				enemy_id = int.Parse(s_model.GetAchievementValue(i+1));

				content += s_model.GetEnemyName(enemy_id) + "を倒した";

			}


			if(string.Empty != content)
			{
				achi_array[i].GetComponent<tk2dTextMesh>().text = content;
				achi_array[i].GetComponent<tk2dTextMesh>().Commit();	
			}

		}

	}

	/// <summary>
	/// A no outside 1 to 4 reparents nothing, but the local position below is still applied,
	/// relative to the object's current parent.
	/// </summary>
	public void SetAchievementStamp(GameObject obj , int no)
	{
		if ( no == 1 )
		{
			obj.transform.parent = Achievement_1.transform;
		}

		else if ( no == 2 )
		{
			obj.transform.parent = Achievement_2.transform;
		}

		else if ( no == 3 )
		{
			obj.transform.parent = Achievement_3.transform;
		}

		else if ( no == 4 )
		{
			obj.transform.parent = Achievement_4.transform;
		}

		obj.transform.localPosition = new Vector3(-50,15,-1);
	}
}
