/*
 * Holds an animal item's skill data on top of ItemData: display name, active turns, description,
 * caption and an int-keyed multiplier map.
 */
using UnityEngine;
using System.Collections.Generic;

// 動物クラス
public class AnimalData : ItemData {
	// 動物クラスを使用した場合に発動するスキルの演出上の名称
	public string skill_name;
	// 動物クラスを使用した場合に何ターン有効かどうか
	public int skill_turn;
	// 動物クラスを使用した場合に発動するスキルの説明
	public string skill_content;
	public string caption;
	// 動物クラスを使用した場合に発動するスキルの係数の倍率
	public Dictionary<int,int> skill_effect_data = new Dictionary<int, int>();
}
