/*
 * Holds the battle scene's state and formulas. SetEnemyInfo or SetBossEnemyInfo builds an enemy
 * group from per-kind, per-map data and stores it in gamedata.battle_enemy_data under a group ID.
 * Most later calls reach that list through the fixed ID from GetBattleEnemyGroupID. Enemy and
 * player GameObjects are kept only in this model (enemyDic, PlayCharaObject), and Init destroys
 * and clears them. Screen positions rotate around gamedata.targetEnemy. Damage and recovery
 * combine stats, an attribute cycle, an attack-kind multiplier and a UnityEngine.Random term, and
 * the HP setters clamp the results.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// バトルシーンのオブジェクトやステータスを保持する為のクラス。
/// </summary>
public class BattleEnemyData
{
    /// <summary>
    /// 敵キャラの番号。
    /// </summary>
    public int kind;

    /// <summary>
    /// 敵キャラファイルのキャラの番号。
    /// </summary>
    public int no;

    /// <summary>
    /// 敵キャラの名前。
    /// </summary>
    public string enemy_name;

    /// <summary>
    /// 現在のHP。
    /// </summary>
    public int hp;

    /// <summary>
    /// 最大HP。
    /// </summary>
    public int hp_max;

    /// <summary>
    /// 属性。
    /// </summary>
    public int attribute;

    /// <summary>
    /// 攻撃力。
    /// </summary>
    public int power;

    /// <summary>
    /// 防御力。
    /// </summary>
    public int defence;

    /// <summary>
    /// 経験値。
    /// </summary>
    public int Ex;
}

/// <summary>
/// 敵キャラのステータスを外部ファイルから読み込む為のクラス。
/// </summary>
public class BattleEnemyStatusData
{
    /// <summary>
    /// 名前。
    /// </summary>
    public string Name;

    /// <summary>
    /// 属性。
    /// </summary>
    public int Attribute;

    /// <summary>
    /// 埋没地のレベル。
    /// </summary>
    public Dictionary<string, FiledEnemyData> filed_enemy_status = new Dictionary<string, FiledEnemyData>();

    /// <summary>
    /// 説明文。
    /// </summary>
    public string discription;

    /// <summary>
    /// ボスキャラクターか。
    /// </summary>
    public bool boss;
}

/// <summary>
/// Per-map stats for one enemy kind, stored under a map number in
/// BattleEnemyStatusData.filed_enemy_status; Rate and Rank drive appearance rates, the other fields
/// are copied into each spawned BattleEnemyData.
/// </summary>
public class FiledEnemyData
{
    // HPの最大値。
    public int MaxHP;

    // 敵キャラのレベル。
    public int Rank;

    // 出現レート。
    public int Rate;

    // パワー。
    public int Power;

    // ディフェンス。
    public int Defense;

    // 経験値。
    public int Ex;
}

/// <summary>
/// バトルシーンのモデルクラス。
/// </summary>
public class BattleModel : CommonModel
{
    // 自分キャラのオブジェクト。
    private GameObject PlayCharaObject;

    // 味方キャラのポジションによって敵キャラのポジションを管理する辞書。
    private Dictionary<int, GameObject> enemyDic = new Dictionary<int, GameObject>();

    // ターンを変えた回数。
    private int turn_change_count;

    // バトルの結果。
    private int battle_result;

    /// <summary>
    /// 各オブジェクトの初期化。
    /// </summary>
    public void Init()
    {
        // Only keys 0 to 2 are destroyed, which covers enemy numbers 0..count-1 from SetEnemyInfo
        // (three at most when the count comes from CalculationEnemyCount) and the boss's number 1.
        for (int i = 0; i < 3; ++i)
        {
            if (enemyDic.ContainsKey(i))
            {
                GameObject.Destroy(enemyDic[i]);
            }
        }
        // Clearing after the destroy loop leaves no stale entries, so SetEnemyObject's Add cannot
        // collide with a previous battle.
        enemyDic.Clear();
        GameObject.Destroy(PlayCharaObject);
        // Restarts the turn counter that CheckEndBattleAndSetTurnCount and CheckEndBattle read;
        // battle_result is not reset here.
        turn_change_count = 0;
    }

    #region バトルの進行状況でカウントを返す。
    /// <summary>
    /// ターンの変更した回数を取得する。
    /// </summary>
    /// <returns></returns>
    public int GetTurnCount()
    {
        return turn_change_count;
    }

    /// <summary>
    /// バトル中の敵キャラグループを変えないため固定したIDを返す。
    /// </summary>
    /// <returns></returns>
    public int GetBattleEnemyGroupID()
    {
        // The group ID comes from shared game data, so SetEnemyDamageHP, SetEnemyDestroy and
        // GetBattleEnemyCount all work on the same list during a battle.
        return this.gamedata.battle_enemy_id;
    }

    /// <summary>
    /// 敵の対戦データを戦闘シーンに持っているか。
    /// </summary>
    /// <param name="group_id"></param>
    /// <returns></returns>
    public bool HasEnemyGroupID(int group_id)
    {
        // Lets a caller check before SetEnemyInfo or SetBossEnemyInfo, whose Dictionary.Add throws
        // when the group ID already has data.
        return gamedata.battle_enemy_data.ContainsKey(group_id);
    }

    #endregion

    /// <summary>
    /// 戦闘開始時の配置する敵の数を決める。
    /// </summary>
    /// <returns></returns>
    public int CalculationEnemyCount()
    {
        // Counts 1, 2 and 3 are paired with 10, 2 and 1 and handed to CalculationRate; its result
        // is returned unchanged as the enemy count.
        Dictionary<int, int> rate_data = new Dictionary<int, int>();
        rate_data.Add(1, 10);
        rate_data.Add(2, 2);
        rate_data.Add(3, 1);

        return CalculationRate(rate_data);
    }

    #region 全敵キャラのステータスを読み込む。
    /// <summary>
    /// 現在の配置している敵キャラの数を取得する。
    /// </summary>
    /// <returns></returns>
    public int GetEnemyCount(int group_id)
    {
        // The indexer throws KeyNotFoundException if the group was never set; the count drops as
        // SetEnemyDestroy removes entries.
        return gamedata.battle_enemy_data[group_id].Count;
    }

    /// <summary>
    /// 敵キャラのIDを取得する。
    /// </summary>
    /// <param name="no"></param>
    /// <returns></returns>
    public int GetEnemyKind(int group_id, int enemy_no)
    {
        // Linear search by the enemy's no field, not by list index, because entries are removed as
        // enemies fall and indexes shift.
        List<BattleEnemyData> enemy_data_list = gamedata.battle_enemy_data[group_id];

        foreach (BattleEnemyData data in enemy_data_list)
        {
            if (data.no == enemy_no)
            {
                return data.kind;
            }
        }
        // 0 is returned when no enemy has that number, so a missing enemy looks like kind 0.
        return 0;
    }

    /// <summary>
    /// 指定した敵の情報を取得する。
    /// </summary>
    /// <param name="kind"></param>
    /// <returns></returns>
    public BattleEnemyData GetEnemyInfo(int group_id, int enemy_no)
    {
        List<BattleEnemyData> enemy_data_list = gamedata.battle_enemy_data[group_id];

        foreach (BattleEnemyData data in enemy_data_list)
        {
            if (data.no == enemy_no)
            {
                return data;
            }
        }

        // null is returned for an unknown enemy number, and callers such as SetEnemyDamageHP use
        // the result directly.
        return null;
    }

    /// <summary>
    /// IDの対戦データの敵キャラのIDを全て取得する。
    /// </summary>
    /// <param name="group_id"></param>
    /// <returns></returns>
    public List<BattleEnemyData> GetAllEnemyInfo(int group_id)
    {
        // The stored list itself is returned, so changes made through it show up in every later
        // lookup.
        return this.gamedata.battle_enemy_data[group_id];
    }
    #endregion


    #region 敵キャラデータをセットする。
    /// <summary>
    /// 初期の敵の数をセットする。
    /// </summary>
    /// <param name="enemy_count"></param>
    public void SetEnemyInfo(int group_id, int enemy_count)
    {
        // チュートリアル未クリアなら敵は2体
        if (!GetTutorialClearFlg())
        {
            // Overrides whatever count the caller passed, including one from
            // CalculationEnemyCount.
            enemy_count = 2;
        }

        // 敵の平原のデータ番号と敵の種類
        Dictionary<int, int> enemy_dic = new Dictionary<int, int>();
        // Both dictionaries share the sequential index current_num: enemy_dic maps it to an enemy
        // kind, enemy_rate to that kind's appearance rate. For example, if kinds 3 and 7 are the
        // only non-boss kinds with data for the current map, enemy_dic is {0:3, 1:7} and
        // enemy_rate holds their two rates.
        Dictionary<int, int> enemy_rate = new Dictionary<int, int>();
        int current_num = 0;
        // Because map keys in filed_enemy_status are unique, each kind adds at most one candidate
        // for gamedata.map_no.
        foreach (int kind in gamedata.enemy_data.Keys)
        {
            foreach (string map_no in gamedata.enemy_data[kind].filed_enemy_status.Keys)
            {
                // マップ番号が同じなら
                if (gamedata.map_no == map_no)
                {
                    // ボスキャラクター限定なら次のデータを読む
                    if (gamedata.enemy_data[kind].boss)
                    {
                        // Boss kinds are left out here; SetBossEnemyInfo uses the opposite filter.
                        continue;
                    }

                    // 敵キャラクターの種類
                    enemy_dic.Add(current_num, kind);

                    // レートの計算
                    int lv = GetEnemyDiscovorySkillLv();
                    // With no discovery skill level, the file's Rate is used as is.
                    if (0 == lv)
                    {
                        enemy_rate.Add(current_num, gamedata.enemy_data[kind].filed_enemy_status[map_no].Rate);
                    }
                    else
                    {
                        // While an owner skill has turns left, the kind's rate is boosted only if
                        // HasOwnerSkillWithEnemyAppearance accepts it, and the boost level is
                        // data[0] from the owner skill effect rather than the dice skill level.
                        if (HasOwnerSkillTurnCount())
                        {
                            Dictionary<int, int> data = GetOwnerSkillEffect(GetPlayOwnerKind());
                            if (!HasOwnerSkillWithEnemyAppearance(kind))
                            {
                                enemy_rate.Add(current_num, gamedata.enemy_data[kind].filed_enemy_status[map_no].Rate);
                            }
                            else
                            {
                                // スキルレベルによるレートの上昇を計算する。
                                int rate = CalculationAppearanceRate(gamedata.enemy_data[kind].filed_enemy_status[map_no].Rate, gamedata.enemy_data[kind].filed_enemy_status[map_no].Rank, data[0]);
                                enemy_rate.Add(current_num, rate);
                            }
                        }
                        else
                        {
                            // スキルレベルによるレートの上昇を計算する。
                            int rate = CalculationAppearanceRate(gamedata.enemy_data[kind].filed_enemy_status[map_no].Rate, gamedata.enemy_data[kind].filed_enemy_status[map_no].Rank, lv);
                            enemy_rate.Add(current_num, rate);
                        }
                    }
                    // Advanced only for kinds that passed the map and boss filters, so indexes
                    // stay dense from 0 and match both dictionaries.
                    current_num++;
                }
            }
        }

        // 敵のデータをセットする
        List<BattleEnemyData> list_data = new List<BattleEnemyData>();
        // Each enemy is drawn separately from the same rate table, so duplicates of a kind are
        // possible. Enemy numbers run 0..enemy_count-1, the numbers the position helpers and Init
        // expect.
        for (int i = 0; i < enemy_count; i++)
        {
            // 出現レートから敵の種類を決める
            int random_key = enemy_dic[CalculationRate(enemy_rate)];
            BattleEnemyData enemy_data = new BattleEnemyData();
            enemy_data.no = i;
            enemy_data.kind = random_key;
            // Stats are read under GetNowMapNo() rather than gamedata.map_no, which the candidate
            // filter above used.
            enemy_data.hp_max = gamedata.enemy_data[random_key].filed_enemy_status[GetNowMapNo()].MaxHP;
            enemy_data.hp = enemy_data.hp_max;
            enemy_data.enemy_name = gamedata.enemy_data[random_key].Name;
            enemy_data.attribute = gamedata.enemy_data[random_key].Attribute;
            enemy_data.Ex = gamedata.enemy_data[random_key].filed_enemy_status[GetNowMapNo()].Ex;
            enemy_data.power = gamedata.enemy_data[random_key].filed_enemy_status[GetNowMapNo()].Power;
            enemy_data.defence = gamedata.enemy_data[random_key].filed_enemy_status[GetNowMapNo()].Defense;
            list_data.Add(enemy_data);
        }

        // Dictionary.Add throws if group_id is already present, so a group can only be generated
        // once.
        gamedata.battle_enemy_data.Add(group_id, list_data);
    }

    /// <summary>
    /// Builds a one-enemy group from boss kinds only, with the same rate rules as SetEnemyInfo, and
    /// stores it under group_id.
    /// </summary>
    public void SetBossEnemyInfo(int group_id)
    {
        // 敵の平原のデータ番号と敵の種類
        Dictionary<int, int> enemy_dic = new Dictionary<int, int>();
        Dictionary<int, int> enemy_rate = new Dictionary<int, int>();
        int current_num = 0;
        foreach (int kind in gamedata.enemy_data.Keys)
        {
            foreach (string map_no in gamedata.enemy_data[kind].filed_enemy_status.Keys)
            {
                // ファイルの平原番号が同じなら
                if (gamedata.map_no == map_no)
                {
                    // Non-boss kinds are skipped, the reverse of SetEnemyInfo's filter.
                    if (!gamedata.enemy_data[kind].boss)
                    {
                        continue;
                    }

                    // 敵キャラクターの種類
                    enemy_dic.Add(current_num, kind);

                    // レートの計算
                    int lv = GetEnemyDiscovorySkillLv();
                    if (0 == lv)
                    {
                        enemy_rate.Add(current_num, gamedata.enemy_data[kind].filed_enemy_status[map_no].Rate);
                    }
                    else
                    {
                        if (HasOwnerSkillTurnCount())
                        {
                            Dictionary<int, int> data = GetOwnerSkillEffect(GetPlayOwnerKind());
                            if (!HasOwnerSkillWithEnemyAppearance(kind))
                            {
                                enemy_rate.Add(current_num, gamedata.enemy_data[kind].filed_enemy_status[map_no].Rate);
                            }
                            else
                            {
                                // スキルレベルによるレートの上昇を計算する。
                                int rate = CalculationAppearanceRate(gamedata.enemy_data[kind].filed_enemy_status[map_no].Rate, gamedata.enemy_data[kind].filed_enemy_status[map_no].Rank, data[0]);
                                enemy_rate.Add(current_num, rate);
                            }
                        }
                        else
                        {
                            // スキルレベルによるレートの上昇を計算する。
                            int rate = CalculationAppearanceRate(gamedata.enemy_data[kind].filed_enemy_status[map_no].Rate, gamedata.enemy_data[kind].filed_enemy_status[map_no].Rank, lv);
                            enemy_rate.Add(current_num, rate);
                        }
                    }
                    current_num++;
                }
            }
        }

        // 敵のデータをセットする
        List<BattleEnemyData> list_data = new List<BattleEnemyData>();
        // If no boss kind has data for this map, enemy_rate is empty and this draw has no
        // candidates.
        int random_key = enemy_dic[CalculationRate(enemy_rate)];
        BattleEnemyData enemy_data = new BattleEnemyData();
        // The single boss is numbered 1, not 0; with targetEnemy 0, GetEnemyPosition places number
        // 1 at LEFT.
        enemy_data.no = 1;
        enemy_data.kind = random_key;
        enemy_data.hp_max = gamedata.enemy_data[random_key].filed_enemy_status[GetNowMapNo()].MaxHP;
        enemy_data.hp = enemy_data.hp_max;
        enemy_data.enemy_name = gamedata.enemy_data[random_key].Name;
        enemy_data.attribute = gamedata.enemy_data[random_key].Attribute;
        enemy_data.Ex = gamedata.enemy_data[random_key].filed_enemy_status[GetNowMapNo()].Ex;
        enemy_data.power = gamedata.enemy_data[random_key].filed_enemy_status[GetNowMapNo()].Power;
        enemy_data.defence = gamedata.enemy_data[random_key].filed_enemy_status[GetNowMapNo()].Defense;
        list_data.Add(enemy_data);

        gamedata.battle_enemy_data.Add(group_id, list_data);
    }
    #endregion


    #region 敵キャラのオブジェクトをセットする。
    /// <summary>
    /// 敵キャラのオブジェクトを追加する。
    /// </summary>
    /// <param name="enemy_no"></param>
    /// <param name="obj"></param>
    public void SetEnemyObject(int enemy_no, GameObject obj)
    {
        // Add throws on a duplicate enemy number, which is why Init clears the dictionary between
        // battles.
        enemyDic.Add(enemy_no, obj);
    }
    #endregion

    #region 敵キャラのオブジェクトを取得する。
    /// <summary>
    /// 敵キャラのオブジェクトを取得する。
    /// </summary>
    /// <returns></returns>
    public GameObject GetEnemyObject(int enemy_no)
    {
        // Throws KeyNotFoundException once SetEnemyDestroy has removed the entry; HasEnemyObject
        // checks first.
        return enemyDic[enemy_no];
    }

    public bool HasEnemyObject(int enemy_no)
    {
        return enemyDic.ContainsKey(enemy_no);
    }

    /// <summary>
    /// 全ての敵キャラのディクショナリを取得する。
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, GameObject> GetAllEnemyObject()
    {
        // The live dictionary is returned, so removals by SetEnemyDestroy show up through this
        // reference.
        return enemyDic;
    }
    #endregion

    #region 敵キャラのポジションを取得する。

    /// <summary>
    /// 検索している敵キャラのno.
    /// </summary>
    /// <returns></returns>
    public int GetTargetEnemyNo()
    {
        // gamedata.targetEnemy is the selected enemy number, and GetEnemyPosition and
        // GetEnemyNoInPosition both rotate around it.
        return gamedata.targetEnemy;
    }

    /// <summary>
    /// 選択している敵キャラの番号をセットする。
    /// </summary>
    /// <param name="enemy_no"></param>
    public void SetTargetEnemyNo(int enemy_no)
    {
        gamedata.targetEnemy = enemy_no;
    }

    /// <summary>
    /// 敵キャラのポジションを取得する。
    /// </summary>
    /// <returns></returns>
    public int GetEnemyPosition(int enemy_no)
    {
        // 自分が選んだ敵キャラを基にして敵の位置状態を割り出す。
        // マイナスになる場合はデータが入ってない。
        if (0 == gamedata.targetEnemy)
        {
            // The selected enemy always sits at CENTER and the other two rotate around it: with
            // target 0, enemies 0, 1, 2 go CENTER, LEFT, RIGHT; with target 1, RIGHT, CENTER,
            // LEFT; with target 2, LEFT, RIGHT, CENTER.
            switch (enemy_no)
            {
                case 0:
                    return define.CENTER;
                case 1:
                    return define.LEFT;
                case 2:
                    return define.RIGHT;
                default:
                    break;
            }
        }
        else if (1 == gamedata.targetEnemy)
        {
            switch (enemy_no)
            {
                case 0:
                    return define.RIGHT;
                case 1:
                    return define.CENTER;
                case 2:
                    return define.LEFT;
                default:
                    break;
            }
        }
        else if (2 == gamedata.targetEnemy)
        {
            switch (enemy_no)
            {
                case 0:
                    return define.LEFT;
                case 1:
                    return define.RIGHT;
                case 2:
                    return define.CENTER;
                default:
                    break;
            }
        }

        // -1 is returned for any target or enemy number outside 0 to 2.
        return -1;
    }
    #endregion

    #region HPメーターのゲッター、セッター

    /// <summary>
    /// HPメーター計算。
    /// </summary>
    /// <param name="hp"></param>
    /// <param name="max"></param>
    /// <returns></returns>
    public float GetHPMeterValue(int hp, int max)
    {
        float now = hp;
        float mx = max;

        // Both values are converted to float before dividing, so 30 of 120 gives 0.25 instead of
        // integer 0. A max of 0 gives an infinity or NaN under float rules.
        return now / mx;
    }
    #endregion

    /// <summary>
    /// 敵キャラを確認する。
    /// </summary>
    /// <param name="enemy_no"></param>
    /// <returns></returns>
    public bool HasEnemyNo(int group_id, int enemy_no)
    {
        // Matches on the no field, so a number stays valid even after earlier enemies are removed
        // from the list.
        List<BattleEnemyData> enemy_data_list = gamedata.battle_enemy_data[group_id];
        foreach (BattleEnemyData data in enemy_data_list)
        {
            if (enemy_no == data.no)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// ポジションに配置している敵キャラのno.を返す。
    /// </summary>
    /// <param name="position"></param>
    /// <returns></returns>
    public int GetEnemyNoInPosition(int position)
    {
        // 自分の物を基準にポジションを調べている。
        if (0 == gamedata.targetEnemy)
        {
            // Inverse of GetEnemyPosition for each target. For example, with target 1, LEFT gives
            // enemy 2 and RIGHT gives enemy 0, which GetEnemyPosition maps back to LEFT and RIGHT.
            if (define.LEFT == position)
            {
                return 1;
            }
            else if (define.RIGHT == position)
            {
                return 2;
            }
            else if (define.CENTER == position)
            {
                return 0;
            }
        }
        else if (1 == gamedata.targetEnemy)
        {
            if (define.LEFT == position)
            {
                return 2;
            }
            else if (define.RIGHT == position)
            {
                return 0;
            }
            else if (define.CENTER == position)
            {
                return 1;
            }
        }
        else if (2 == gamedata.targetEnemy)
        {
            if (define.LEFT == position)
            {
                return 0;
            }
            else if (define.RIGHT == position)
            {
                return 1;
            }
            else if (define.CENTER == position)
            {
                return 2;
            }
        }
        // -1 is returned when the target is not 0 to 2 or the position matches none of LEFT, RIGHT
        // and CENTER.
        return -1;
    }

    /// <summary>
    /// 自分キャラをセットする。
    /// </summary>
    /// <returns></returns>
    public void SetPlayCharaObject(GameObject obj)
    {
        PlayCharaObject = obj;
    }

    /// <summary>
    /// 自分キャラを取得する。
    /// </summary>
    /// <returns></returns>
    public GameObject GetPlayCharaObject()
    {
        return PlayCharaObject;
    }

    /// <summary>
    /// バトルで使用している攻防スキルをセットする。
    /// </summary>
    /// <param name="dice_1"></param>
    /// <param name="dice_2"></param>
    public void SetDiceSkill(int dice_1, int dice_2)
    {
        // 攻防目に仕込んだ技の代入
        gamedata.battle_dice_1 = GetBattleDiceSkillNo(define.DICE_KIND_BATTLE_1, dice_1);
        // Face numbers are turned into skill numbers by GetBattleDiceSkillNo and stored in
        // gamedata; GetDiceNo, GetDependDiceSkillKind and GetDependDiceLv read those stored
        // values.
        gamedata.battle_dice_2 = GetBattleDiceSkillNo(define.DICE_KIND_BATTLE_2, dice_2);
    }

    /// <summary>
    /// ダイスのスキルを取得する。
    /// バトル中に使用したものを取得する。
    /// 中身は10、20、30、40
    /// </summary>
    /// <param name="surface_no"></param>
    /// <returns></returns>
    public int GetDiceSkillKind(int dice_kind, int surface_no)
    {
        // スキルの返り値
        int return_num = 0;

        // For the first battle dice, set_skill_kind packs the kind in its tens digit and the level
        // in its ones digit; the second dice's value is returned raw.
        if (define.DICE_KIND_BATTLE_1 == dice_kind)
        {
            PlayCharaData pdata = gamedata.play_chara_Data;
            foreach (SetDiceData ddata in pdata.set_battle_dice_1Map.Values)
            {
                // ダイスのラベルが同じなら
                if (surface_no == ddata.set_dice_no)
                {
                    // 戦闘で使用しているスキルと一致する技があるか
                    int current_skill = ddata.set_skill_kind / 10;
                    // Keeps only the tens digit and scales it back: 234 / 10 = 23, 23 % 10 = 3,
                    // result 30.
                    current_skill %= 10;
                    return current_skill * 10;
                }
            }
        }
        else if (define.DICE_KIND_BATTLE_2 == dice_kind)
        {
            PlayCharaData pdata = gamedata.play_chara_Data;
            foreach (SetDiceData ddata in pdata.set_battle_dice_2Map.Values)
            {
                // ダイスのラベルが同じなら
                if (surface_no == ddata.set_dice_no)
                {
                    // The second battle dice's skill kind is returned unsplit.
                    return ddata.set_skill_kind;
                }
            }
        }

        return return_num;
    }

    /// <summary>
    /// ダイスのスキルのレベルを取得する。
    /// バトル中に使用したものを取得する。
    /// </summary>
    /// <param name="surface_no"></param>
    /// <returns></returns>
    public int GetDiceSkillLv(int surface_no)
    {
        PlayCharaData pdata = gamedata.play_chara_Data;
        foreach (SetDiceData ddata in pdata.set_battle_dice_1Map.Values)
        {
            // ダイスのラベルが同じなら
            if (surface_no == ddata.set_dice_no)
            {
                // Only the first battle dice is searched; the level is the ones digit, so 234
                // gives 4.
                return ddata.set_skill_kind % 10;
            }
        }

        // -1 means no face on the first battle dice has that number.
        return -1;
    }

    /// <summary>
    /// バトル中に使用したダイスのスキルを取得する。
    /// 360以上のため返却する変数をint型に指定。
    /// </summary>
    /// <param name="dice_kind"></param>
    /// <returns></returns>
    public int GetDiceNo(int dice_kind)
    {
        if (define.DICE_KIND_BATTLE_1 == dice_kind)
        {
            return gamedata.battle_dice_1;
        }
        else if (define.DICE_KIND_BATTLE_2 == dice_kind)
        {
            return gamedata.battle_dice_2;
        }
        // 0 is returned for any dice kind other than the two battle dice.
        return 0;
    }

    /// <summary>
    /// バトルダイスの中身の技の種類を取得する。
    /// </summary>
    /// <param name="dice_kind"></param>
    /// <returns></returns>
    public int GetDependDiceSkillKind(int dice_kind)
    {
        if (define.DICE_KIND_BATTLE_1 == dice_kind)
        {
            // Returns the part above the ones digit without scaling, for example 32 gives 3,
            // whereas GetDiceSkillKind would give 30 for the same packing.
            return (gamedata.battle_dice_1 / 10);
        }
        else if (define.DICE_KIND_BATTLE_2 == dice_kind)
        {
            // The second battle dice's stored value is returned whole.
            return gamedata.battle_dice_2;
        }
        return 0;
    }

    /// <summary>
    /// バトルダイスのスキルのレベルを取得する。
    /// </summary>
    /// <returns></returns>
    public int GetDependDiceLv()
    {
        // The level is the ones digit of the first battle dice value, for example 32 gives 2.
        return gamedata.battle_dice_1 % 10;
    }

    #region 計算式
    /// <summary>
    /// 回復の計算式。
    /// 乱数を含む。
    /// </summary>
    /// <param name="own_hp"></param>
    /// <param name="own_attribute"></param>
    /// <param name="chara_attribute"></param>
    /// <param name="own_attribute_lv"></param>
    /// <returns></returns>
    public int CalculationCharaRecover(int own_hp, int own_attribute, int chara_attribute, int own_attribute_lv)
    {
        // own_hp / 3 is integer division done before the float conversion, so 100 gives 33.
        float currentHP = own_hp / 3;
        // The attribute bonus is the relation (1 or 1.5) times 0.3 per attribute level; relation 1
        // at level 2 gives 0.6.
        float attribute = GetAttributeRelation(own_attribute, chara_attribute) * ((float)own_attribute_lv * 0.3f);
        // Unity's float Random.Range includes both ends; with 33 the range is 1 to 16.5.
        float random = UnityEngine.Random.Range(1.0f, currentHP / 2);
        // Continuing the example: 33 + 33 * 0.6 + r = 52.8 + r, truncated to an int below.
        float ans = currentHP + (currentHP * attribute) + random;

        int result = (int)ans;
        // Clamps a negative result to 0, so a recovery never lowers HP.
        if (result < 0)
        {
            result = 0;
        }
        return result;
    }

    /// <summary>
    /// 攻撃の計算式。
    /// </summary>
    /// <param name="own_power"></param>
    /// <param name="own_attribute"></param>
    /// <param name="own_attribute_lv"></param>
    /// <param name="their_def"></param>
    /// <param name="their_attribute"></param>
    /// <returns></returns>
    public int CalculationCharaAttackDamage(int own_power, int own_attribute, int own_attribute_lv, int their_def, int their_attribute, int atk_kind)
    {
        // Level scaling is 1.05 plus 0.05 per level, so level 1 gives 1.1.
        float lv = 1.05f + ((float)own_attribute_lv * 0.05f);
        float basePower = own_power * lv;
        float diff = basePower - their_def;
        float attribute = GetAttributeRelation(own_attribute, their_attribute);
        float kindDistant = GetAttackKindDamage(atk_kind);
        // A separate scale sets the random bonus's upper bound: 1 + (level + 1) * 0.1, which is
        // 1.2 at level 1.
        float lv2 = 1 + ((float)own_attribute_lv + 1f) * 0.1f;
        // With power 100 at level 1, the bonus falls between 1 and 12.
        float random = UnityEngine.Random.Range(1f, own_power * 0.1f * lv2);
        // Example with power 100, level 1, defence 50, neutral attribute and a normal kind: 110 -
        // 50 = 60, plus 1 to 12, giving about 61 to 72. When the defence exceeds the boosted
        // power, diff is negative and only the clamp below stops a negative result.
        float ans = diff * attribute * kindDistant + random;
        int result = (int)ans;
        // The clamp comes before the doubling, so continuous attacks double the clamped value.
        if (result < 0)
        {
            result = 0;
        }
        /* 連続攻撃はダメージが倍になる。 */
        if (atk_kind == define.BATTLE_DICE2_CONTINUOUS)
        {
            // Continuous attacks first take the 0.7 multiplier, so the example above becomes about
            // (42 + r) * 2, roughly 86 to 108.
            result *= 2;
        }
        return result;
    }

    /// <summary>
    /// Enemy damage skips level scaling and attack kinds: the power-minus-defence gap, times the
    /// attribute relation, plus an integer random bonus.
    /// </summary>
    public int CalculationEnemyAttackDamage(int own_power, int own_attribute, int their_def, int their_attribute)
    {
        float diff = own_power - their_def;
        // Unlike the player's formula, the gap is clamped before the multiplier, so a strong
        // defence still lets the random bonus through.
        if (diff < 0)
        {
            diff = 0f;
        }
        float attribute = GetAttributeRelation(own_attribute, their_attribute);
        // Unity's int Random.Range excludes its upper bound: power 50 gives 1 to 9, so 50 against
        // defence 30 deals 21 to 29 when neutral.
        int rndm = UnityEngine.Random.Range(1, own_power / 5);
        float ans = diff * attribute + rndm;
        int result = (int)ans;
        if (result < 0)
        {
            result = 0;
        }
        return result;
    }

    /// <summary>
    /// お互いの属性による相性。
    /// </summary>
    /// <param name="own"></param>
    /// <param name="theirs"></param>
    /// <returns></returns>
    private float GetAttributeRelation(int own, int theirs)
    {
        // Only the four one-way pairs fire→water, water→green, green→thunder and thunder→fire give
        // 1.5; every other pairing, reversed ones included, gives 1, so there is no resistance
        // below 1.
        float back = 1;

        if (define.ATTRIBUTE_FIRE == own)
        {
            if (define.ATTRIBUTE_WATER == theirs)
            {
                back = 1.5f;
            }
        }
        else if (define.ATTRIBUTE_WATER == own)
        {
            if (define.ATTRIBUTE_GREEN == theirs)
            {
                back = 1.5f;
            }
        }
        else if (define.ATTRIBUTE_GREEN == own)
        {
            if (define.ATTRIBUTE_THUNDER == theirs)
            {
                back = 1.5f;
            }
        }
        else if (define.ATTRIBUTE_THUNDER == own)
        {
            if (define.ATTRIBUTE_FIRE == theirs)
            {
                back = 1.5f;
            }
        }

        return back;
    }

    private float GetAttackKindDamage(int kind)
    {
        // The multiplier scales the power-minus-defence gap before the random bonus is added;
        // SUKA's 0 leaves only the bonus.
        if (define.BATTLE_DICE2_ABSORB == kind)
        {
            return 0.8f;
        }
        else if (define.BATTLE_DICE2_SUKA == kind)
        {
            return 0;
        }
        else if (define.BATTLE_DICE2_RECOVER == kind)
        {
            return 0.5f;
        }
        else if (define.BATTLE_DICE2_WHOLE == kind)
        {
            return 0.6f;
        }
        else if (define.BATTLE_DICE2_CONTINUOUS == kind)
        {
            return 0.7f;
        }
        else if (define.BATTLE_DICE2_SPECIAL == kind)
        {
            return 1.3f;
        }

        // Kinds not listed use the full gap.
        return 1;
    }
    #endregion

    /// <summary>
    /// 敵キャラのHPを計算する。
    /// </summary>
    /// <param name="enemy_no"></param>
    /// <param name="damage"></param>
    public void SetEnemyDamageHP(int enemy_no, int damage)
    {
        // Uses the fixed battle group, and the number must still be in its list, because
        // GetEnemyInfo returns null otherwise.
        BattleEnemyData enemy_data = GetEnemyInfo(GetBattleEnemyGroupID(), enemy_no);
        // マイナスじゃないことを確認してから代入する
        if (enemy_data.hp - damage < 0)
        {
            // HP is floored at 0, so 10 HP taking 25 damage ends at 0, not -15.
            enemy_data.hp = 0;
        }
        else
        {
            enemy_data.hp -= damage;
        }
    }

    /// <summary>
    /// 自分キャラのHPを計算する。
    /// </summary>
    /// <param name="damage"></param>
    public void SetCharaDamageHP(int damage)
    {
        // Changes the shared player data object that GetPlayCharaInfo returns, floored at 0 like
        // the enemy version.
        PlayCharaData pdata = GetPlayCharaInfo();

        // マイナスじゃないことを確認してから代入する
        if (pdata.hp - damage < 0)
        {
            pdata.hp = 0;
        }
        else
        {
            pdata.hp -= damage;
        }
    }

    /// <summary>
    /// 自分キャラを回復する。
    /// </summary>
    /// <param name="recover"></param>
    public void SetCharaRecoverHP(int recover)
    {
        PlayCharaData pdata = GetPlayCharaInfo();
        // 現在の体力から回復した値を足して。
        if (pdata.hp + recover > pdata.hp_max)
        {
            // Caps at hp_max: 90 of 100 recovering 25 ends at 100.
            pdata.hp = pdata.hp_max;
        }
        else
        {
            pdata.hp += recover;
        }
    }

    /// <summary>
    /// 敵キャラを倒す。
    /// </summary>
    /// <param name="enemy_no"></param>
    public void SetEnemyDestroy(int enemy_no)
    {
        // 記録している敵リストから消去。
        this.enemyDic.Remove(enemy_no);

        // 戦闘中の敵データから消去する。
        for (int i = 0; i < gamedata.battle_enemy_data[GetBattleEnemyGroupID()].Count; i++)
        {
            // Matches on the no field because list positions shift as entries are removed. The
            // GameObject itself is not destroyed here, only dropped from enemyDic.
            if (enemy_no == gamedata.battle_enemy_data[GetBattleEnemyGroupID()][i].no)
            {
                gamedata.battle_enemy_data[GetBattleEnemyGroupID()].Remove(gamedata.battle_enemy_data[GetBattleEnemyGroupID()][i]);
            }
        }
    }

    /// <summary>
    /// 戦闘中の敵の数を取得する。
    /// </summary>
    /// <returns></returns>
    public int GetBattleEnemyCount()
    {
        // This count reflects SetEnemyDestroy removals, unlike GetEnemyCount which takes any group
        // ID.
        return this.gamedata.battle_enemy_data[GetBattleEnemyGroupID()].Count;
    }

    /// <summary>
    /// 戦闘の終了判定。
    /// </summary>
    /// <returns></returns>
    public bool CheckEndBattleAndSetTurnCount()
    {
        // Increments before the check, so calls one to four return false and the fifth and later
        // return true.
        ++turn_change_count;
        // The limit of 4 is shared with CheckEndBattle, so both agree after the same number of
        // increments.
        if (4 < turn_change_count)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 戦闘の終了判定。
    /// </summary>
    /// <returns></returns>
    public bool CheckEndBattle()
    {
        // Reads the counter without changing it, for checks that must not use up a turn.
        if (4 < turn_change_count)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// バトルの結果を保存する。
    /// </summary>
    /// <param name="result"></param>
    public void SetBattleResult(int result)
    {
        // Stored only in this model instance; Init does not reset it.
        this.battle_result = result;
    }

    /// <summary>
    /// バトルの結果を取得する。
    /// </summary>
    /// <returns></returns>
    public int GetBattleResult()
    {
        return this.battle_result;
    }

    /// <summary>
    /// 先にバトルを始めるのはどっちか。
    /// </summary>
    /// <returns></returns>
    public int GetBattingFirst()
    {
        // The value comes straight from gamedata.battle_turn.
        return gamedata.battle_turn;
    }

    #region 埋もれ地干渉のスキルを実行する。
    /// <summary>
    /// 発見のスキルレベルを取得する。
    /// </summary>
    /// <returns></returns>
    public int GetEnemyDiscovorySkillLv()
    {
        int skill_lv = 0;

        // Adventure dice 1 is checked first; if it holds the enemy-discovery skill, dice 2 is not
        // looked at, so the level comes from one dice only, and 0 means neither dice has the
        // skill.
        if (define.FIELD_SKILL_ENEMY == GetDependMapDiceSkillKind(define.DICE_KIND_ADVENTURE_1))
        {
            skill_lv += GetDependMapDiceLv(define.DICE_KIND_ADVENTURE_1);
        }
        else if (define.FIELD_SKILL_ENEMY == GetDependMapDiceSkillKind(define.DICE_KIND_ADVENTURE_2))
        {
            skill_lv += GetDependMapDiceLv(define.DICE_KIND_ADVENTURE_2);
        }

        return skill_lv;
    }

    /// <summary>
    /// オーナースキルの能力上昇スキルを取得する。
    /// ステータス上昇は元に戻さない。
    /// </summary>
    /// <param name="kind"></param>
    /// <returns></returns>
    public bool HasOwnerSkillWithStatusChange(int kind)
    {
        // Only the power and defence change skills count as status changes.
        if (define.OWNER_SKILL_POWER_CHANGE == kind ||
            define.OWNER_SKILL_DEFENCE_CHANGE == kind)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// オーナースキルの能力上昇スキルでステータス変更を実行する。
    /// </summary>
    /// <param name="kind"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    public bool SetOwnerSkillWithStatusChange(int kind, int value)
    {
        // Returns whether a change was applied, so callers can tell an unsupported kind apart.
        bool is_set = false;

        // パワー変化
        if (define.OWNER_SKILL_POWER_CHANGE == kind)
        {
            PlayCharaData data = GetPlayCharaInfo();
            // Adds to the shared player data; repeated calls stack until
            // ClearOwnerSkillChangeStatus restores the base values.
            data.power += value;
            is_set = true;
        }
        // ディフェンス変化
        else if (define.OWNER_SKILL_DEFENCE_CHANGE == kind)
        {
            PlayCharaData data = GetPlayCharaInfo();
            data.defence += value;
            is_set = true;
        }

        return is_set;
    }

    /// <summary>
    /// ステータスの上昇をバトル中のステータスに戻す。
    /// </summary>
    public void ClearOwnerSkillChangeStatus()
    {
        // Overwrites power and defence with the pet values from GetPlayPetPower and
        // GetPlayPetDefence, undoing any SetOwnerSkillWithStatusChange boosts.
        PlayCharaData data = GetPlayCharaInfo();
        data.power = GetPlayPetPower();
        data.defence = GetPlayPetDefence();        
    }
    #endregion
}
