/*
 * Holds one character's stats, equipped skills, dice build layout and build-achievement unlock
 * flags as plain public fields, with SetDiceData describing one placed die. There are no methods,
 * and every dictionary is created empty when the object is built, so callers can add entries at
 * once without null checks.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayCharaData {
	//キャラ識別番号
	public int	kind;
	//名前
	public string	name;
	//属性
	public int	attribute;
	//レベル
	public int  lv;
	//HP
	public int  hp;
	//HP MAX
	public int hp_max;
	//攻撃力
	public int  power;
	//防御力
	public int  defence;
	//襲撃によって奪える糧の値
	public int  eat_food;
	//経験値
	public int  Ex;
	//装備中スキル情報一覧
	public   Dictionary< int, int >	all_movedice_skill = new Dictionary< int, int >();
	/// <summary>
	/// The two battle-dice skill maps mirror the single move-dice skill map, one map per battle
	/// die.
	/// </summary>
	public   Dictionary< int, int >	all_battle_dice1_skill = new Dictionary< int, int >();
	public   Dictionary< int, int >	all_battle_dice2_skill = new Dictionary< int, int >();

	//サイコロビルドデータ配置
	public Dictionary< int,  SetDiceData >  set_move_dice_1Map = new Dictionary< int,  SetDiceData >(); 
	/// <summary>
	/// The second move-dice layout uses the same SetDiceData entries as the first.
	/// </summary>
	public Dictionary< int,  SetDiceData >  set_move_dice_2Map = new Dictionary< int,  SetDiceData >(); 

	/// <summary>
	/// Battle-dice layouts are kept apart from the move-dice layouts.
	/// </summary>
	public Dictionary< int , SetDiceData >  set_battle_dice_1Map = new Dictionary< int , SetDiceData >();
	public Dictionary< int , SetDiceData >  set_battle_dice_2Map = new Dictionary< int , SetDiceData >();

	//対象キャラのビルド実績解放状況  true なら解放済み	
	public Dictionary< int, bool > achievement_comp_data = new Dictionary< int, bool >();
	//入手日時
	public long obtaining_date;
}

//設定されているビルドデータ
public class SetDiceData {
	//設定されているダイスの識別子
	public int	set_dice_kind;
	//ダイスNo
	public int set_dice_no;
	//セットされている属性
	public int set_skill_kind;
}
