/*
 * Computes the result screen's bonuses and writes the run's outcome back into gamedata. Each
 * Calculation method stores its score in a field that the matching Get method returns later, so a
 * Get called before its Calculation yields 0. The item and enemy bonuses add up per-map Ex values
 * for pickups and defeats on the current map. Level-up display depends on exp and before_lv, which
 * SetThisSceneExp captures. The other methods mark the map cleared, record animals and rare items,
 * and raise the castle's defeat counts.
 */
using UnityEngine;
using System.Collections.Generic;

//リザルト
public class ResultModel : CommonModel {

	private int turn_score;
	private int item_score;
	private int enemy_score;
	private int clear_score;
	private int total_score;
	
	private int lvup;
	private int lvup_display_count;

	public int exp;
	public int before_lv;

	//ターンボーナス計算
	public int CalculationTurnBonus() {
		// Adds 5, 10, 15 and so on up to 5 times the turn difference, then negates the sum when
		// the run went over the target. With a target of 10, using 7 turns gives 5+10+15 = 30 and
		// using 13 turns gives -30.
		turn_score = 0;
		for (int i=1; i<=Mathf.Abs(CalculationTurnDiff()); i++) {
			turn_score += i * 5;
		}
		if (CalculationTurnDiff()<0) {
			turn_score *= -1;
		}
		return turn_score;
	}

	public int CalculationTurnDiff(){
		return GetTargetTurn() - GetTurnCount();
	}

	//ターンボーナスを渡す
	public int GetTurnBonus() {
		return turn_score;
	}

	//アイテムボーナス
	//成長素材のみ加算
	public int CalculationGetItemBonus() {
		// Only field-kind items count, each adding its Ex for the current map, so repeated pickups
		// add again. Each such item needs an entry for the current map in item_data, or the lookup
		// throws.
		Dictionary<int, int> item_list = gamedata.GetItemData;

		int t_item_score = 0;

		foreach(int item in item_list.Values) {
			if(define.ITEM_KIND_FIELD_ITEM == ItemKind(item)) {
				t_item_score += gamedata.item_data[item].filed_item_data[GetNowMapNo()].Ex;
			}
		}
		
		item_score = t_item_score;

		return item_score;
	}

	//アイテムボーナスを渡す
	public int GetItemBonus() {
		return item_score;
	}

	//敵ボーナス
	public int CalculationEnemyBonus() {
		Dictionary<int, int> enemy_list = gamedata.DefeatEnemyData;
		
		int t_enemy_score = 0;
		// Every defeated enemy adds its current-map Ex, and repeats are included.
		foreach(int enemy in enemy_list.Values) {
			t_enemy_score += gamedata.enemy_data[enemy].filed_enemy_status[GetNowMapNo()].Ex;
		}
		
		enemy_score = t_enemy_score;
		
		return enemy_score;
	}

	//敵ボーナスを渡す
	public int GetEnemyBonus() {
		return enemy_score;
	}

	//クリアボーナス
	public int CalculationClearBonus() {
		string t_map_no = "Map_" + GetNowMapNo().ToString();
		// The clear point comes from the map XML that is already held in gamedata.map_xml_data.
		clear_score = ReadXml.ReadMapClearPoint(gamedata.map_xml_data);
		
		return clear_score;
	}

	//クリアボーナスを渡す
	public int GetClearBonus() {
		return clear_score;
	}

	public void SetTotalScore(int t_total_score) {
		total_score = t_total_score;
	}

	//トータルボーナス
	public int GetTotalBonus() {
		return total_score;
	}

	/// <summary>
	/// This method and the two after it filter picked-up items by kind and keep one entry per
	/// pickup, so duplicates remain.
	/// </summary>
	public List<int> GetCharaList() {
		List<int> re_list = new List<int>();

		Dictionary<int, int> item_list = gamedata.GetItemData;
		
		foreach(int item in item_list.Values) {
			
			if(define.ITEM_KIND_CHARA == ItemKind(item)) {
				re_list.Add(item);
			}
		}

		return re_list;
	}

	public List<int> GetEvolutionList() {
		List<int> re_list = new List<int>();
		
		Dictionary<int, int> item_list = gamedata.GetItemData;
		
		foreach(int item in item_list.Values) {
			
			if(define.ITEM_KIND_EVOLUTION == ItemKind(item)) {
				re_list.Add(item);
			}
		}
		
		return re_list;
	}

	public List<int> GetAnimalList() {
		List<int> re_list = new List<int>();
		
		Dictionary<int, int> item_list = gamedata.GetItemData;
		
		foreach(int item in item_list.Values) {
			
			if(define.ITEM_KIND_ANIMAL == ItemKind(item)) {
				re_list.Add(item);
			}
		}
		
		return re_list;
	}

	public int GetTargetTurn() {
		string t_map_no = "Map_" + GetNowMapNo().ToString();
		return ReadXml.ReadMapTargetCount(gamedata.map_xml_data);
	}

	//===========named table用data
	public Dictionary<int, FieldItemData> GetAllItemData() {
		return gamedata.item_data;
	}

	/// <summary>
	/// Counts how many times item_no appears among the pickups, or returns 0 if it never appears.
	/// </summary>
	public int GetOneItemCount(int item_no){
		int re_num = 0; 
		Dictionary<int, int> item_list = gamedata.GetItemData;
		
		foreach(int item in item_list.Values) {
			
			if(item_no == item) {
				re_num ++;
			}
		}
		return re_num;
	}
	
	public Dictionary<int, BattleEnemyStatusData> GetAllEnemyData() {
		return gamedata.enemy_data;
	}
	
	public int GetOneEnemyCount(int enemy_no){
		int re_num = 0; 
		Dictionary<int, int> enemy_list = gamedata.DefeatEnemyData;
		
		foreach(int enemy in enemy_list.Values) {
			
			if(enemy_no == enemy) {
				re_num ++;
			}
		}
		return re_num;
	}

	//レベルアップ達成率
	public float GetNextLvUpExpMetervalue(int now_exp) {
		// Gives the fraction of the way from the current level's Ex threshold to the next one.
		// With thresholds 100 and 200 and now_exp 150, that is 50 / 100 = 0.5.
		int before_need_exp = gamedata.play_pet_data.pet_lv_data[GetPLayPetLv(now_exp)].Ex;
		int next_need_exp;
		
		int need_exp1 = now_exp - before_need_exp;
		
		// When no next level exists in the table, the meter reads full.
		if(!gamedata.play_pet_data.pet_lv_data.ContainsKey(GetPLayPetLv(now_exp) + 1)) {
			return 1.0f;
		}else {
			next_need_exp = gamedata.play_pet_data.pet_lv_data[GetPLayPetLv(now_exp) + 1].Ex;
		}
		
		int need_exp2 = next_need_exp - before_need_exp;
		
		//割合を求める
		float now_lv_exp = (need_exp1 * 1.0f);
		float max_lv_exp =  (need_exp2 * 1.0f);
		
		return now_lv_exp / max_lv_exp;
	}

	public void SetPLayPetLv(int exp) {
		// Starts at MAX_PET_LV and drops to one below the first level whose threshold exceeds exp.
		// With levels 1 to 3 at 0, 100 and 200 and exp 150, the result is 2. The result depends on
		// the keys being enumerated in ascending order.
		gamedata.all_pet_data[gamedata.play_pet_id].lv = define.MAX_PET_LV;
		foreach(int lv in gamedata.play_pet_data.pet_lv_data.Keys) {
			if(gamedata.play_pet_data.pet_lv_data[lv].Ex > exp) {
				gamedata.all_pet_data[gamedata.play_pet_id].lv = lv-1;
				break;
			}
		}
	}

	/// <summary>
	/// Experience still needed for lv beyond the exp stored by SetThisSceneExp; a level missing
	/// from the table gives MAX_PET_LV_EXP.
	/// </summary>
	public int GetPlayPetNeedLvUpExp(int lv) {
		if(!gamedata.play_pet_data.pet_lv_data.ContainsKey(lv)) {
			return define.MAX_PET_LV_EXP;
		}
		return gamedata.play_pet_data.pet_lv_data[lv].Ex - GetThisSceneExp();
	}

	public void SetLvUpCount(int lv) {
		lvup = lv - before_lv;
	}

	public int GetLvUpCount() {
		return lvup;
	}

	public void AddDisplayLvUpCount() {
		lvup_display_count ++;
	}

	public int GetDisplayLvUpCount() {
		return lvup_display_count;
	}

	public void SetThisSceneExp(int t_exp) {
		Debug.Log("lv up before:"+exp);
		exp = t_exp;
		// before_lv is captured here, so this must run before SetPLayPetLv changes the level, or
		// SetLvUpCount will measure no gain.
		before_lv = gamedata.all_pet_data[gamedata.play_pet_id].lv;
	}

	public int GetThisScreenLv() {
		return before_lv;
	}

	public int GetThisSceneExp() {
		return exp;
	}


	public void SetClearMapAndNextRelease() {

		if(gamedata.clear_map_data.ContainsKey(GetNowMapNo())) {
			gamedata.clear_map_data[GetNowMapNo()].clear_flg = true;
		}
	}

	//食事進化
	public void AddGettingEvolutionData(int item_no) {
		gamedata.has_evorution_data[item_no] ++;
	}
	//ペット捕獲
	public void AddGettingAnimalData(int item_no) {

		//gameのdataに足す
		if(!gamedata.all_animal_data.ContainsValue(item_no)) {
			// An animal that is already owned is ignored, and a new one is stored under key Count
			// + 1.
			gamedata.all_animal_data.Add(gamedata.all_animal_data.Count + 1, item_no);
		
			//フレンドリストにいるか調べる
			if(gamedata.favorite_animal.ContainsValue(0)) {
				// The new animal's key fills the first favorite slot that holds 0. With slots
				// {1:4, 2:0} and 5 animals now owned, slot 2 becomes 5.
				for(int i=1; i<=gamedata.favorite_animal.Count; i++) {
					if(0 == gamedata.favorite_animal[i]) {
						gamedata.favorite_animal[i] = gamedata.all_animal_data.Count;
						break;
					}
				}
			}
		}
	}
	//珍しい素材
	public void SetGettingMapRareItem(int item_no) {

		//gameのdataに足す
		if(!gamedata.clear_map_data.ContainsKey(GetNowMapNo())) {
			return ;
		}
		// Each rare item is recorded at most once per map.
		if(!gamedata.clear_map_data[GetNowMapNo()].get_rare_item_list.Contains(item_no)){
			gamedata.clear_map_data[GetNowMapNo()].get_rare_item_list.Add(item_no);
		}
	}

	//城で使用
	public void SetDefeatEnemyCount() {
		// Adds one per defeat, capped at MAX_DEFEAT_ENEMY, and enemies that are absent from
		// CastleEnemyData are skipped.
		foreach(int enemy in gamedata.DefeatEnemyData.Values) {
			if(gamedata.CastleEnemyData.ContainsKey(enemy)) {
				if(define.MAX_DEFEAT_ENEMY < gamedata.CastleEnemyData[enemy]+1) {
					gamedata.CastleEnemyData[enemy] = define.MAX_DEFEAT_ENEMY;
				}else {
					gamedata.CastleEnemyData[enemy] ++;
				}
			}
		}
	}

	public string GetAdventureFriendRequestUserName() {
		return gamedata.user_name;
	}

	public int GetAdventureFriendRequestUserId() {
		return gamedata.user_request_id;
	}

	//マナステージで使用
	public bool IsManaStage() {
		if(gamedata.clear_map_data.ContainsKey(GetNowMapNo())) {
			Debug.Log("stage:"+GetStageString(GetNowMapNo()));
			string stage_no = GetStageString(GetNowMapNo());
			// Returns true only when the stage string contains a 5 and the map is not yet cleared.
			if(0<=stage_no.IndexOf("5") && !gamedata.clear_map_data[GetNowMapNo()].clear_flg) {
				return true;
			}
		}
		return false;
	}

	//城クリア時
	public bool IsNormalMap() {
		Debug.Log("kind:"+gamedata.adventure_kind);
		if(SelectAdventureModel.CATEGORY_NORMAL == gamedata.adventure_kind) {
			return true;
		}else {
			return false;
		}
	}
}
