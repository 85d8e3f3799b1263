/*
 * Builds the result breakdown text from ResultModel. It lists the clear turn against the target
 * turn, then one line for each item picked up and each enemy defeated, with point value, count and
 * product. SetText runs the three builders in a fixed order: the first resets content and the
 * other two append to it. A tap on the panel is reported through touch_display.
 */
using System.Collections.Generic;
using UnityEngine;

public class ResultDetailObjectView : MonoBehaviour 
{
	public GameObject Text;

	private string content;

	private ResultModel s_model;

	public funcDelegate touch_display;

	private void Awake()
	{
		// The model is fetched once in Awake, so the result object must already be in the scene
		// when this object wakes.
		s_model = GameObject.Find (define.RESULT_MAIN_OBJECT_NAME).GetComponent<ResultModel> ();
	}

	// 結果テキストの表示
	public void SetText()
	{
		// ターンボーナスの表示
		SetTurnBonusTxt ();

		// アイテムを拾ったときの結果表示
		SetItemBonusTxt ();

		// 敵を倒した結果
		SetEnemyBonusTxt ();

		Text.GetComponent<tk2dTextMesh> ().text = content;
		Text.GetComponent<tk2dTextMesh> ().Commit ();
	}

	// ターンボーナスの結果
	private void SetTurnBonusTxt()
	{
		// Assigning rather than appending clears the text of any earlier SetText call.
		content = "●ターンボーナス\n";
		content = content + "        クリアターン　　" + s_model.GetTurnCount ().ToString() + "\n";
		content = content + "        目標ターン　　　" + s_model.GetTargetTurn ().ToString() + "\n";
	}

	// アイテムボーナスの結果
	private void SetItemBonusTxt()
	{
		content = content + "\n●アイテムボーナス\n";

		// アイテムを拾った結果
		Dictionary <int ,FieldItemData> all_item_data = s_model.GetAllItemData ();
		
		// アイテムを拾った数が０の場合は、表示しない
		foreach (int item_key in all_item_data.Keys) 
		{
			if (0 != s_model.GetOneItemCount(item_key))
			{
				// Points come from the current map's entry, e.g. an item worth 10 picked 3 times
				// prints "10 pt × 3 = 30pt".
				content = content + "        " + all_item_data[item_key].Name + "  " + all_item_data[item_key].filed_item_data[s_model.GetNowMapNo()].Ex + " pt × " + s_model.GetOneItemCount(item_key).ToString() + " = " + all_item_data[item_key].filed_item_data[s_model.GetNowMapNo()].Ex * s_model.GetOneItemCount(item_key) + "pt\n";
			}
		}
	}

	// 敵を倒した結果
	private void SetEnemyBonusTxt()
	{
		content = content + "\n●モンスターボーナス\n";

		// 敵を倒した結果
		Dictionary <int, BattleEnemyStatusData> all_enemy_data = s_model.GetAllEnemyData ();
		
		// 倒した敵の数が０の場合は、表示しない
		foreach (int enemy_key in all_enemy_data.Keys) 
		{
			if (0 != s_model.GetOneEnemyCount(enemy_key))
			{
				// Same format as the item lines, using the current map's experience for each enemy
				// kind.
				content = content + "        " + all_enemy_data[enemy_key].Name + "  " + all_enemy_data[enemy_key].filed_enemy_status[s_model.GetNowMapNo()].Ex + " pt × " + s_model.GetOneEnemyCount(enemy_key).ToString() + " = " + all_enemy_data[enemy_key].filed_enemy_status[s_model.GetNowMapNo()].Ex * s_model.GetOneEnemyCount(enemy_key) + "pt\n";
			}
		}
	}

	#region イベントハンドラ
	
	private void OnDown()
	{
	}
	
	private void OnUp()
	{
	}
	
	// 画面をタッチしたことを通知する
	private void OnClick()
	{
		// touch_display must be assigned before the panel is tapped.
		touch_display ();
	}
	
	#endregion

	// Delegateオブジェクト
	public delegate void funcDelegate();
}
