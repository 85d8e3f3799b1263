/*
 * Serves notices from the inherited gamedata: an ordered list of notice ids, single notices by id,
 * and read flags kept in read_info_data.
 */
using UnityEngine;
using System.Collections.Generic;

public class InfoModel : CommonModel {
	
	public InfoModel()
	{
	}

	// お知らせ一覧を取得
	public List<int> GetInfoTitleData()
	{
		Dictionary<int, string> all_info = new Dictionary<int,string>();
		
		foreach (int key in this.gamedata.info_data.Keys)
		{
			Debug.Log("data:" + this.gamedata.info_data[key].regist_data);
			all_info.Add(key,this.gamedata.info_data[key].regist_data);
		}

		List<KeyValuePair<int, string>> sorted_info = new List<KeyValuePair<int, string>>(all_info);
		// Descending by regist_data string, e.g. "b", "a", "c" gives ids in the order c, b, a;
		// only the ids are returned.
		sorted_info.Sort(StringKeyValuePair);
		
		List<int> all_info_list = new List<int>();
		// 降順でデータを登録
		foreach (KeyValuePair<int, string> pair in sorted_info)
		{
			all_info_list.Add(pair.Key);
		}
		
		return all_info_list;
	}
	
	private int StringKeyValuePair(
		KeyValuePair<int, string> x, KeyValuePair<int, string> y)
	{ 
		// Swapping x and y reverses the string comparison, which gives the descending order.
		return y.Value.CompareTo( x.Value );   // yからxに変更で降順になる
	}

	// お知らせデータをゲット
	public InfoData GetInfoData(int info_id)
	{
		return this.gamedata.info_data[info_id];
	}

	// お知らせを既読にする
	public void SetReadInfoNo(int info_no)
	{
		// Either branch leaves the flag true, whether or not the notice already had an entry.
		if (!this.gamedata.read_info_data.ContainsKey(info_no))
		{
			this.gamedata.read_info_data.Add(info_no,true);
		}
		else
		{
			this.gamedata.read_info_data[info_no] = true;
		}
	}


	// お知らせの既読判定
	public bool GetReadInfo(int info_no)
	{
		// Notices that were never marked have no entry and count as unread.
		if (!this.gamedata.read_info_data.ContainsKey(info_no))
			return false;

		return this.gamedata.read_info_data[info_no];
	}
	
}
