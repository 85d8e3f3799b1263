/*
 * Tracks the selected farm pet and the current sort mode, and builds u_id-to-kind lists of owned
 * pets from the inherited gamedata. Each GetSort method copies one pet field into key-value pairs
 * and sorts them with a private comparer. It then re-inserts the pairs into a new Dictionary in
 * that order, so the sort shows only as insertion order. SetSortKind cycles the mode that
 * GetSortKind reports, and a caller can use it to pick which GetSort method to call.
 */
using UnityEngine;
using System.Collections.Generic;

public class FarmModel : CommonModel {

	private int selectPetNo;
	private int selectPetPosition;
	/// <summary>
	/// Starts at SORT_OBTAINING, and only SetSortKind changes it, keeping it within 1 to 3.
	/// </summary>
	private int sort_kind = SORT_OBTAINING;
	
	/// <summary>
	/// The three modes are consecutive so that SetSortKind can step through them by incrementing.
	/// </summary>
	public const int SORT_OBTAINING = 1;
	public const int SORT_KIND = 2;
	public const int SORT_LV = 3;

	public FarmModel()
	{
	}

	// 選択したペットのNoをセット
	public void SetSelectPetNo(int no)
	{
		selectPetNo = no;
	}

	// 選択したペットのNoをゲット
	public int GetSelectPetNo()
	{
		return selectPetNo;
	}

	// 選択したペットのmap上の場所をセット
	public void SetSelectPetPosition(int position)
	{
		selectPetPosition = position;
	}

	// 選択したペットのmap上の場所をゲット
	public int GetSelectPetPosition()
	{
		return selectPetPosition;
	}

	// 所有しているペットのu_idとkindの一覧を取得
	public Dictionary<int,int> GetAllPetKindData()
	{
		Dictionary<int,int> all_pet = new Dictionary<int,int>();

		// Keys are pet u_ids taken from another dictionary's keys, so Add cannot meet a duplicate.
		foreach (int key in gamedata.all_pet_data.Keys)				// u_id:key
		{
			all_pet.Add(key,gamedata.all_pet_data[key].kind);
		}

		return all_pet;
	}

	// 入手順にソートした一覧を取得
	public Dictionary<int,int> GetSortObtainingPetData()
	{
		Dictionary<int,long> all_pet = new Dictionary<int,long>();
		
		foreach (int key in gamedata.all_pet_data.Keys)				// u_id:key
		{
			// obtaining_date is a long, hence a separate Dictionary<int,long> for this sort.
			all_pet.Add(key,gamedata.all_pet_data[key].obtaining_date);
		}
		
		List<KeyValuePair<int, long>> sorted_pet = new List<KeyValuePair<int, long>>(all_pet);
		// Descending by obtaining_date, so the largest date comes first, e.g. dates 5, 9, 7 give
		// the order 9, 7, 5.
		sorted_pet.Sort(ObtainingCompareKeyValuePair);
		
		Dictionary<int,int> all_pet_list = new Dictionary<int,int>();
		// 降順でデータを登録
		foreach (KeyValuePair<int, long> pair in sorted_pet)
		{
			all_pet_list.Add(pair.Key,gamedata.all_pet_data[pair.Key].kind);
		}

		return all_pet_list;
	}

	// 種類順にソートした一覧を取得
	public Dictionary<int,int> GetSortKindPetData()
	{
		Dictionary<int,int> all_pet = new Dictionary<int,int>();
		
		foreach (int key in gamedata.all_pet_data.Keys)				// u_id:key
		{
			all_pet.Add(key,gamedata.all_pet_data[key].kind);
		}
		
		List<KeyValuePair<int, int>> sorted_pet = new List<KeyValuePair<int, int>>(all_pet);
		// Ascending by kind; List.Sort is not stable, so pets of the same kind have no fixed order
		// among themselves.
		sorted_pet.Sort(KindCompareKeyValuePair);
		
		Dictionary<int,int> all_pet_list = new Dictionary<int,int>();
		foreach (KeyValuePair<int, int> pair in sorted_pet)
		{
			all_pet_list.Add(pair.Key,gamedata.all_pet_data[pair.Key].kind);
		}
		
		return all_pet_list;
	}

	// Lv順にソートした一覧を取得
	public Dictionary<int,int> GetSortLvPetData()
	{
		Dictionary<int,int> all_pet = new Dictionary<int,int>();
		
		foreach (int key in gamedata.all_pet_data.Keys)				// u_id:key
		{
			// Level is only the sort key here; the returned dictionary still maps u_id to kind,
			// not to level.
			all_pet.Add(key,gamedata.all_pet_data[key].lv);
		}
		
		List<KeyValuePair<int, int>> sorted_pet = new List<KeyValuePair<int, int>>(all_pet);
		sorted_pet.Sort(LvCompareKeyValuePair);
		
		Dictionary<int,int> all_pet_list = new Dictionary<int,int>();
		// 降順でデータを登録
		foreach (KeyValuePair<int, int> pair in sorted_pet)
		{
			all_pet_list.Add(pair.Key,gamedata.all_pet_data[pair.Key].kind);
		}
		
		return all_pet_list;
	}

	// 大切リストの中にペットがあれば
	public bool HasFavoritePet(int u_id)
	{
		// Searches by value, so a u_id counts as a favourite whichever position key holds it.
		if (gamedata.favorite_pet.ContainsValue(u_id))
			return true;
		return false;
	}

	// 大切リストをセット
	public void SetFavoritePet(int position,int new_id)
	{
		// Indexer assignment adds the position if absent or overwrites the u_id already there; it
		// does not check whether the same u_id sits at another position.
		gamedata.favorite_pet[position] = new_id;
	}

	// ペットのレベルを取得
	public int GetPetLv(int u_id)
	{
		return gamedata.all_pet_data[u_id].lv;
	}

	// ペット整列順をセット
	public void SetSortKind()
	{
		// Cycles 1, 2, 3, 1: from SORT_LV (3) the increment gives 4, which exceeds SORT_LV and
		// wraps back to SORT_OBTAINING.
		sort_kind ++;
		if (SORT_LV < sort_kind)
		{
			sort_kind = SORT_OBTAINING;
		}
	}

	// ペット整列順をゲット
	public int GetSortKind()
	{
		return this.sort_kind;
	}

	private int ObtainingCompareKeyValuePair(
		KeyValuePair<int, long> x, KeyValuePair<int, long> y)
	{ 
		return y.Value.CompareTo( x.Value );   // yからxに変更で降順になる
	}

	private int KindCompareKeyValuePair(
		KeyValuePair<int, int> x, KeyValuePair<int, int> y)
	{ 
		// Unswapped operands, so kinds sort ascending.
		return x.Value.CompareTo( y.Value );
	}

	private int LvCompareKeyValuePair(
		KeyValuePair<int, int> x, KeyValuePair<int, int> y)
	{ 
		return y.Value.CompareTo( x.Value );   // yからxに変更で降順になる
	}

	// 所有しているペットの個数
	public int GetPetHasCount()
	{
		return gamedata.all_pet_data.Count;
	}
}
