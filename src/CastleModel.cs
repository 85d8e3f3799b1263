/*
 * Gives the castle screen counts and pages from two shared dictionaries, gamedata.OfficerPetData
 * and gamedata.CastleEnemyData, both mapping a kind to a count. Lists are shown in pages of 12,
 * and per-kind lookups read those same dictionaries. Display text is read from XML on the first
 * GetText call and kept in text_data.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 城シーンから使用する敵を倒し集計を出す際に使用するクラス。
/// </summary>
public class CastleModel : CommonModel
{
    /// <summary>
    /// 固定ボタン番号。
    /// </summary>
    public const int BTN_PET = 1;
    public const int BTN_ENEMY = 2;

    // テキストデータを一時記録して使用する
    public Dictionary<int, string> text_data;

    /// <summary>
    /// コンストラクタ。
    /// </summary>
    public CastleModel()
    {
    }

    /// <summary>
    /// 上に配置しているペットキャラを取得する。
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, int> GetOfficerPetData()
    {
        return this.gamedata.OfficerPetData;
    }

    /// <summary>
    /// ペットの表示将のページ数.
    /// </summary>
    /// <returns></returns>
    public int GetMaxPetPage()
    {
        // Returns the last zero-based page index: 25 entries give 2, 24 give 2 - 1 = 1, and an
        // empty dictionary gives -1.
        int max = (this.gamedata.OfficerPetData.Count / 12);
        if (this.gamedata.OfficerPetData.Count % 12 == 0)
        {
            max--;
        }
        return max;
    }

    /// <summary>
    /// 敵の表示将のページ数。
    /// </summary>
    /// <returns></returns>
    public int GetMaxEnemyPage()
    {
        // Same paging as pets: 12 defeated-enemy kinds give 0 and 13 give 1.
        int max = (this.gamedata.CastleEnemyData.Count / 12);
        if (this.gamedata.CastleEnemyData.Count % 12 == 0)
        {
            max--;
        }
        return max;
    }

    /// <summary>
    /// PetKind数の取得。
    /// </summary>
    /// <returns></returns>
    public int GetPetMaxCount()
    {
        return this.gamedata.OfficerPetData.Count;
    }

    /// <summary>
    /// EnemyKind数の取得。
    /// </summary>
    /// <returns></returns>
    public int GetEnemyMaxCount()
    {
        return this.gamedata.CastleEnemyData.Count;
    }

    /// <summary>
    /// 敵のデータ。
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, int> GetDefeatEnemyData()
    {
        return this.gamedata.CastleEnemyData;
    }

    public BattleEnemyStatusData GetEnemyDataInKind(int kind)
    {
        return this.gamedata.enemy_data[kind];
    }

    /// <summary>
    /// 配置しているペットの個数。
    /// </summary>
    /// <returns></returns>
    public int GetOfficerPetCount(int kind)
    {
        // The indexer throws KeyNotFoundException for a kind that is not a key; IsPetChara checks
        // first.
        return this.gamedata.OfficerPetData[kind];
    }

    /// <summary>
    /// 撃破した敵キャラの数。
    /// </summary>
    /// <param name="kind"></param>
    /// <returns></returns>
    public int GetCastleEnemyDataCount(int kind)
    {
        // Throws for a kind with no entry, like GetOfficerPetCount.
        return this.gamedata.CastleEnemyData[kind];
    }

    /// <summary>
    /// ペットのキャラデータ中にいるなら???を表示しない。
    /// </summary>
    /// <param name="kind"></param>
    /// <returns></returns>
    public bool IsPetChara(int kind)
    {
        // A kind counts as known when its key exists, even if its count is 0.
        return this.gamedata.OfficerPetData.ContainsKey(kind);
    }

    /// <summary>
    /// 所有しているアニマルの種類。
    /// </summary>
    /// <returns></returns>
    public int GetAllPetKindCount()
    {
        // Counts every key, zero counts included; GetOfficerPetKindCount counts only positive
        // ones.
        return this.gamedata.OfficerPetData.Count;
    }

    /// <summary>
    /// 配置しているペットの種類の数の取得。
    /// </summary>
    /// <returns></returns>
    public int GetOfficerPetKindCount()
    {
        // Only kinds with a positive count are counted, so keys holding 0 are skipped.
        int count = 0;
        foreach (int pet in gamedata.OfficerPetData.Values)
        {
            if (0 < pet)
            {
                count++;
            }
        }

        return count;
    }

    /// <summary>
    /// 記録している敵の種類の数。
    /// </summary>
    /// <returns></returns>
    public int GetAllEnemyKindCount()
    {
        return this.gamedata.CastleEnemyData.Count;
    }

    /// <summary>
    /// 倒した敵の種類を数える。
    /// </summary>
    /// <returns></returns>
    public int GetDefeatEnemytKindCount()
    {
        // Like the pet count, kinds recorded with 0 defeats are not counted.
        int count = 0;
        foreach (int enemy in gamedata.CastleEnemyData.Values)
        {
            if (0 < enemy)
            {
                count++;
            }
        }

        return count;
    }

    /// <summary>
    /// やったフラグのセット。
    /// </summary>
    public void SetCompleteFlg()
    {
        gamedata.complete_flg = true;
    }
    #region xmlのテキストデータ
    /// <summary>
    /// テキストデータを返す。
    /// </summary>
    /// <returns></returns>
    public string GetText(int no)
    {
        // The text is loaded once on first use and reused by later calls.
        if (null == text_data)
        {
            text_data = ReadXml.ReadCompleteTextData();
        }

        if (!text_data.ContainsKey(no))
        {
            // null is returned for a number not in the text data, instead of throwing.
            return null;
        }
        return this.text_data[no];
    }
    #endregion
}
