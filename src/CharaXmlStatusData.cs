/*
 * Holds character data read from external files. CharaXmlStatusData keeps fixed values, initial
 * move and battle skills, achievement conditions, and per-level stats in pet_lv_data. Each
 * CharaXmlLvStatusData entry carries that level's numbers and, in get_skill_data, the
 * DiceSkillData skills gained.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// キャラごとのステータスのLvの分類を記録して外部ファイルから読み込む為のクラス。
/// </summary>
public class CharaXmlLvStatusData
{
    public int HP;
    public int Power;
    public int Defense;
    public int Food;
    public int Ex;

    public Dictionary<int, DiceSkillData> get_skill_data = new Dictionary<int, DiceSkillData>();
}

/// <summary>
/// A skill kind paired with a skill number, stored in CharaXmlLvStatusData.get_skill_data.
/// </summary>
public class DiceSkillData
{
    public int skill_kind;
    public int skill_no;
}

/// <summary>
/// そのキャラのステータスを外部ファイルから読み込む為のクラス。
/// </summary>
public class CharaXmlStatusData
{
    /// <summary>
    /// 固定値。
    /// </summary>
    public string name;
    public int attribute;
    public string discription;

    /// <summary>
    /// 移動スキル、ダイス1のスキル、ダイス2のスキルの初期データ。
    /// 初期値はレベル1になる。
    /// </summary>
    public Dictionary<int, int> init_move_skill = new Dictionary<int, int>();
    public Dictionary<int, int> init_battle1_skill = new Dictionary<int, int>();
    public Dictionary<int, int> init_battle2_skill = new Dictionary<int, int>();

    /// <summary>
    /// ペットのアチーブメント達成条件。
    /// </summary>
    public Dictionary<int, AchievementData> achievement_data = new Dictionary<int, AchievementData>();

    /// <summary>
    /// レベル関連のペットのステータス。
    /// </summary>
    public Dictionary<int, CharaXmlLvStatusData> pet_lv_data = new Dictionary<int, CharaXmlLvStatusData>();
}
