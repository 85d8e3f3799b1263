/*
 * Plain data holders for the map screens: shared map fields, a release number, clear state with
 * rare items, a friend map's pet kind and disaster effects.
 */
using UnityEngine;
using System.Collections.Generic;

public class BaseMapInfoData {
	public string	Title;
	public string	Content;
	public int		LimitTurn;
	public int		NeedFood;
	public int		Place_kind;

	public BaseMapInfoData()
	{
	}
}

public class MapInfoData : BaseMapInfoData {
	public int ReleaseNo;	
}

/// クリア済マップ一覧　マップインデックス(ステージ番号)をキーとして保持　※シーン分かれてる場合にマップの情報取り方法はこれしかない
public class ClearMapData {
	
	/// <summary>
	/// マップクリアフラグ
	/// </summary>
	public bool	clear_flg;
	/// <summary>
	/// クリアした際に取得したレアアイテムリスト
	/// </summary>
	public List<int>	get_rare_item_list = new List<int>();
}

public class FriendMapInfoData : BaseMapInfoData
{
	public int pet_kind;		// ペットの種類（kind）...petNo
	/// <summary>
	/// Separate from the inherited Place_kind; the two names differ only in case.
	/// </summary>
	public int place_kind;
}

public class DisasterData
{
	public int effect;			// 効果
	public int value;			// 効果値
	public int probabillity;	// 確率値
}
