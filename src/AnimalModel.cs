using UnityEngine;
using System.Collections.Generic;

// 動物モデル用クラス。
public class AnimalModel : CommonModel
{
    // 選択動物の敵キャラ番号
    private int selectAnimalNo;

    // 選択した動物の動物リスト上のポジション
    private int selectAnimalPosition;

    // コンストラクタ
    public AnimalModel()
    {
    }

    /// <summary>
    /// 敵キャラ番号のセッタ。
    /// </summary>
    /// <param name="no"></param>
    public void SetSelectAnimalNo(int no)
    {
        // The number is stored as given, with no range check.
        selectAnimalNo = no;

    }

    /// <summary>
    /// リストの何番目の動物を選択しているかのセッタ。
    /// </summary>
    /// <param name="position"></param>
    public void SetSelectAnimalPosition(int position)
    {
        selectAnimalPosition = position;
    }

    /// <summary>
    /// 動物データの取得。
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, int> GetAllAnimalData()
    {
        // This returns the live dictionary in gamedata, so any change a caller makes also changes
        // the shared game data.
        return gamedata.all_animal_data;
    }

    /// <summary>
    /// お気に入りの動物リストに選択中の動物がいるかどうか。
    /// </summary>
    /// <returns></returns>
    public bool HasFavoriteAnimal(int u_id)
    {
        // お気に入りにいるなら
        if (gamedata.favorite_animal.ContainsValue(u_id))
        {
            // 登録ボタンは無効
            return true;
        }
        // The lookup is by value, not key: favorite_animal maps a slot position to an animal id,
        // so every slot is scanned.
        return false;
    }

    /// <summary>
    /// 選択している動物の敵キャラ番号のゲッタ。
    /// </summary>
    /// <returns></returns>
    public int GetSelectAnimalNo()
    {
        return selectAnimalNo;
    }

    /// <summary>
    /// 好きな動物をセットする。
    /// </summary>
    /// <param name="position">どの位置か。</param>
    /// <param name="new_id">選択しているキャラ。</param>
    public void SetFavoriteAnimal(int position, int new_id)
    {
        // The indexer adds the position if it is absent and overwrites it otherwise. Nothing here
        // stops the same id from sitting in two positions.
        gamedata.favorite_animal[position] = new_id;
    }

    /// <summary>
    /// 選択している動物のポジションのゲッタ。
    /// </summary>
    /// <returns></returns>
    public int GetSelectAnimalPosition()
    {
        return selectAnimalPosition;
    }

    /// <summary>
    /// 図鑑中動物の数を返す。
    /// </summary>
    /// <returns></returns>
    public int GetHasAnimalCount()
    {
        // This counts the entries in all_animal_data, while GetMaxAnimalCount counts animal_data.
        return gamedata.all_animal_data.Count;
    }

    /// <summary>
    /// 図鑑最大数を返す。
    /// </summary>
    /// <returns></returns>
    public int GetMaxAnimalCount()
    {
        return gamedata.animal_data.Count;
    }
}
