/*
 * Holds the selection screen's state and answers its questions from gamedata. Map lists are built
 * in two passes: first cleared maps, then the lowest-ReleaseNo map that is not cleared. The
 * selected category routes food cost and title lookups to map_data, to the event maps kept by
 * SetEventMapData, or to friend_map_data. The setters write the chosen map into gamedata for the
 * following scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class SelectAdventureModel : CommonModel {

	public const int CATEGORY_NORMAL = 1;
	public const int CATEGORY_EVENT = 2;
	public const int CATEGORY_USER = 3;

	public const int EVENT_EVENT = 10;
	public const int EVENT_FRIEND = 11;
	public const int EVENT_NOT_FRIEND = 12;
	public const int EVENT_TUTORIAL = 13;

	private string selected_map_no_all;
	private string selected_map_no;

	/// <summary>
	/// Event maps keyed by map number, read by the lookups only while the category is
	/// CATEGORY_EVENT, and also read by SetEventMapPlaceKind.
	/// </summary>
	private Dictionary<string, BaseMapInfoData> event_map = new Dictionary<string, BaseMapInfoData>();

	/// <summary>
	/// Defaults to the normal category, so lookups use gamedata.map_data until SetStageCategoly
	/// changes it.
	/// </summary>
	private int select_categoly = CATEGORY_NORMAL;

	//========================

	public List<string> GetAllFieldAndMapName() {
		List<string> re_list = new List<string>();

		//クリアしてたら入る
		foreach(string map_no in gamedata.clear_map_data.Keys) {

			// Each field-and-map string is added once, so several cleared maps on one field give a
			// single entry.
			if(gamedata.clear_map_data[map_no].clear_flg && !re_list.Contains(GetFieldAndMapString(map_no))) {
				re_list.Add(GetFieldAndMapString(map_no));
			}
		}

		//releaseしてたら入る
		for(int i=1; i<=gamedata.map_data.Count; i++) {
			// Scans release numbers from 1 upward and returns right after the first uncleared map,
			// so at most one uncleared entry joins the list. With A(1, cleared), B(2) and C(3),
			// the list holds A's and B's strings. Every map in map_data needs a clear_map_data
			// entry, or the lookup throws.
			foreach(string map_no in gamedata.map_data.Keys) {
				if(i == gamedata.map_data[map_no].ReleaseNo) {

					//1ヶ目のmapがclearしていないか
					if(gamedata.clear_map_data[map_no].clear_flg) {
						continue;
					}

					//既にあるかどうか
					if(!re_list.Contains(GetFieldAndMapString(map_no))) {
						re_list.Add(GetFieldAndMapString(map_no));
					}
					return re_list;
				}
			}
		}

		return re_list;
	}

	public void SetSelectedMapNo(string map_no) {
		selected_map_no= map_no;
	}
	
	public string GetSelectedMapNo() {
		return selected_map_no;
	}

	//map_no分岐ありもありもの　＋３Ｄ扇形を出すために必要
	public void SetSelectedMapNoAll(string map_no) {
		selected_map_no_all = map_no;
	}
	
	public string GetSelectedMapNoAll() {
		return selected_map_no_all;
	}

	//MapScene用
	public string GetNewestMapNo() {
		
		// Returns the first uncleared map in release order. If all maps are cleared, it returns
		// the map whose ReleaseNo equals map_data.Count, and it returns empty when there is no
		// match.
		for(int i=1; i<=gamedata.map_data.Count; i++) {
			foreach(string map_no in gamedata.map_data.Keys) {
				if(i == gamedata.map_data[map_no].ReleaseNo) {
					
					if(gamedata.clear_map_data[map_no].clear_flg) {
						if(gamedata.map_data.Count == i) {
							return GetFieldAndMapString(map_no);
						}
					}else {
						return GetFieldAndMapString(map_no);
					}
				}
			}
		}

		return string.Empty;
	}

	//MapScene用
	public string GetNewestMapNoFull() {

		// Uses the same search as GetNewestMapNo but returns the map number instead of its field
		// string.
		for(int i=1; i<=gamedata.map_data.Count; i++) {
			foreach(string map_no in gamedata.map_data.Keys) {
				if(i == gamedata.map_data[map_no].ReleaseNo) {

					if(gamedata.clear_map_data[map_no].clear_flg) {
						if(gamedata.map_data.Count == i) {
							return map_no;
						}
					}else {
						return map_no;
					}
				}
			}
		}
		
		return string.Empty;
	}

	//隣接するのでMapInfoDataで返す
	public Dictionary<string, MapInfoData> GetStageList(string map_no) {

		Debug.Log("map_no:"+map_no);

		Dictionary<string, MapInfoData> re_list = new Dictionary<string, MapInfoData>();
		
		//クリアしてたら入る
		foreach(string clear_map_no in gamedata.clear_map_data.Keys) {
			
			// Cleared maps that lie on the requested field come first, keyed by map number.
			if(GetFieldAndMapString(clear_map_no) == map_no && gamedata.clear_map_data[clear_map_no].clear_flg) {
				re_list.Add(clear_map_no, gamedata.map_data[clear_map_no]);
			}
		}
		
		//releaseしてたら入る
		for(int i=1; i<=gamedata.map_data.Count; i++) {
			foreach(string next_map_no in gamedata.map_data.Keys) {
				if(i == gamedata.map_data[next_map_no].ReleaseNo) {
					
					//1ヶ目のmapがclearしていないか
					if(gamedata.clear_map_data[next_map_no].clear_flg) {
						continue;
					}
					
					// Uncleared maps on other fields are skipped, so the entry added is the
					// lowest-ReleaseNo uncleared map on this field.
					if(GetFieldAndMapString(next_map_no) != map_no) {
						continue;
					}
					
					re_list.Add(next_map_no, gamedata.map_data[next_map_no]);
					return re_list;
				}
			}
		}
		
		return re_list;
	}
	
	public int GetStageNeedFood(string map_no) {
		// Event and user categories return 0 for an unknown map, while the normal category indexes
		// map_data, which throws for an unknown map.
		if(CATEGORY_EVENT == GetStageCategoly()) {
			if(event_map.ContainsKey(map_no)) {
				return event_map[map_no].NeedFood;
			}else {
				return 0;
			}
		}else if(CATEGORY_USER == GetStageCategoly()) {
			if(gamedata.friend_map_data.ContainsKey(map_no)) {
				return gamedata.friend_map_data[map_no].NeedFood;
			}else {
				return 0;
			}
		}else {
			return gamedata.map_data[map_no].NeedFood;
		}
	}

	//EventMapの平原を使う
	public int GetFriendMapPlaceKind(string map_no) {
		Debug.Log("map_no:"+map_no);
		if(gamedata.friend_map_data.ContainsKey(map_no)) {
			return gamedata.friend_map_data[map_no].place_kind;
		}else {
			return 0;
		}
	}

	public int GetStageLimitTurn(string map_no) {
		return gamedata.map_data[map_no].LimitTurn;
	}

	public void SetAdventureMap(string map_no) {
		gamedata.map_no = map_no;
	}

	/// <summary>
	/// Appends to the caller's list without clearing it, so repeated calls accumulate;
	/// GetMapEvolution and GetMapPet work the same way.
	/// </summary>
	public void GetMapAnimal(List<int> list, string map_no) {

		foreach(int animal_no in gamedata.animal_data.Keys) {

			if(map_no == gamedata.animal_data[animal_no].field) {
				list.Add(animal_no);
			}
		}
	}

	public void GetMapEvolution(List<int> list, string map_no) {
		
		foreach(int evolution_no in gamedata.evolution_data.Keys) {
			
			if(map_no == gamedata.evolution_data[evolution_no].field) {
				list.Add(evolution_no);
			}
		}
	}
	
	public void GetMapPet(List<int> list, string map_no) {
		
		foreach(int pet_no in gamedata.chara_data.Keys) {
			
			if(map_no == gamedata.chara_data[pet_no].field) {
				list.Add(pet_no);
			}
		}
	}

	public bool HadRareItem(string map_no, int item_no) {
		// Throws when map_no has no entry in clear_map_data.
		if(gamedata.clear_map_data[map_no].get_rare_item_list.Contains(item_no)) {
			return true;
		}else {
			return false;
		}
	}

	//=========================

	public void SetStageCategoly(int categoly) {
		select_categoly = categoly;
	}

	public int GetStageCategoly() {
		return select_categoly;
	}

	public void SetEventMapData(string map_no, string title, int limit_turn, int need_food, int place_kind) {
		BaseMapInfoData data = new BaseMapInfoData();
		data.Title = title;
		data.LimitTurn = limit_turn;
		data.NeedFood = need_food;
		data.Place_kind = place_kind;
	
		// Both branches store the new data, so a later call for the same map replaces the earlier
		// one.
		if(!event_map.ContainsKey(map_no)) {
			event_map.Add(map_no, data);
		}else {
			event_map[map_no] = data;
		}
	}

	public string GetEventMapTitle(string map_no) {
		if(CATEGORY_EVENT == GetStageCategoly()) {
			if(event_map.ContainsKey(map_no)) {
				return event_map[map_no].Title;
			}else {
				return string.Empty;
			}
		}else if(CATEGORY_USER == GetStageCategoly()) {
			if(gamedata.friend_map_data.ContainsKey(map_no)) {
				return gamedata.friend_map_data[map_no].Title;
			}else {
				return string.Empty;
			}
		}else {
			return gamedata.map_data[map_no].Title;
		}
	}

	public void SetAllMapData(Dictionary<int, TileData> data) {
		gamedata.mapData = data;
	}

	public void SetAdventureMapInfo(string map_xml) {
		gamedata.map_xml_data = map_xml;
	}

	public void ReduceFood(int reduce) {
		gamedata.Food -= reduce;
	}

	/// <summary>
	/// Returns false only once there are more pets than Farm_Max, so a count equal to the limit
	/// still passes.
	/// </summary>
	public bool CheckFarmPetCount() {
		if(gamedata.Farm_Max < gamedata.all_pet_data.Count) {
			return false;
		}

		return true;
	}

	public bool CheckFoodCount() {
		// With 30 food, a stage cost of 20 and 10 eaten by the play pet, 30 < 30 is false, so the
		// check passes.
		if(gamedata.Food < GetStageNeedFood(GetNowMapNo()) + GetPlayPetEatFood()) {
			return false;
		}
		
		return true;
	}

	public void SetGoingAdventureMapInfo(int kind, string map_title, string user_name, int user_id) {
		// ResultModel.IsNormalMap reads this kind later, and the user name and request id go to
		// the result screen.
		gamedata.adventure_kind = kind;
		gamedata.map_title = map_title;

		gamedata.user_name = user_name;
		gamedata.user_request_id = user_id;
	}

	public void SetEventMapPlaceKind(string map_no) {
		// An unknown map leaves gamedata.place_kind unchanged.
		if(event_map.ContainsKey(map_no)) {
			gamedata.place_kind = event_map[map_no].Place_kind;
		}
	}

	public void SetFriendMapPlaceKind(int kind) {
		Debug.Log("place_kind!!!"+kind);
		gamedata.place_kind = kind;
	}
}
