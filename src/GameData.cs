//ゲームデータ（Managerオブジェクト上）とその保存・読み込み
using UnityEngine;
using System.Collections.Generic;

public class GameData : MonoBehaviour {
	/// <summary>
	/// Each of the four save parts is stored under its own key in SaveController.
	/// </summary>
	const string PET_KEY = "PetData", OWNER_KEY = "OwnerData", PARAM_KEY = "Parameter", PROGRESS_KEY = "ProgressData";

	// player
	public int user_id;
	public string player_name = string.Empty;
	public int owner_sex;
	public int owner_eye;
	public int Mana;
	public int Food;
	public int Food_Max = 100;
	public int Friend_Max = 20;
	public int Farm_Max = 20;
	/// <summary>
	/// Taken once, when the component is created, as local time in the current culture's format.
	/// </summary>
	public string now_time = System.DateTime.Now.ToString();
	public string rocovery_time;
	public int scene;
	public int tutorial_no = TutorialMypageModel.TUTORIAL_FIRST;
	public bool tutorial_clear_flg;
	public bool complete_flg;
	public bool sound_bgm = true;
	public bool sound_se = true;
	/// <summary>
	/// Six scenes start with their tips unseen. LoadParameter clears this map and restores only the
	/// saved entries.
	/// </summary>
	public Dictionary<int, bool> tips_data = new Dictionary<int, bool>() {
		{define.SCENE_ANIMAL, false}, {define.SCENE_FRIEND, false}, {define.SCENE_OWNER_MAIN, false},
		{define.SCENE_PET_DETAIL, false}, {define.SCENE_ADVENTURE_SELECT, false}, {define.SCENE_SHOP, false}};
	public Dictionary<int, InfoData> info_data = new Dictionary<int, InfoData>();
	public Dictionary<int, bool> read_info_data = new Dictionary<int, bool>();

	// pets and animals
	public Dictionary<int, PlayCharaData> all_pet_data = new Dictionary<int, PlayCharaData>();
	/// <summary>
	/// Both favourite maps start as slots 1 to 8, each holding 0.
	/// </summary>
	public Dictionary<int, int> favorite_pet = Slots();
	public Dictionary<int, int> all_animal_data = new Dictionary<int, int>();
	public Dictionary<int, int> favorite_animal = Slots();
	public int play_pet_id = 1;
	public int play_animal_id = 1;
	public CharaXmlStatusData play_pet_data;
	public PlayCharaData play_chara_Data = new PlayCharaData();
	public Dictionary<int, int> OfficerPetData = new Dictionary<int, int>();
	public Dictionary<int, int> CastleEnemyData = new Dictionary<int, int>();
	public Dictionary<int, int> has_evorution_data = new Dictionary<int, int>();
	public int[] growth_array = {define.SUITEN, define.HUUTENN, define.RAITEN, define.ENTEN};

	// master data
	public Dictionary<int, EvolutionData> evolution_data = new Dictionary<int, EvolutionData>();
	public Dictionary<int, AnimalData> animal_data = new Dictionary<int, AnimalData>();
	public Dictionary<int, CharaItemData> chara_data = new Dictionary<int, CharaItemData>();
	public Dictionary<int, FieldItemData> item_data = new Dictionary<int, FieldItemData>();
	public Dictionary<int, BattleEnemyStatusData> enemy_data = new Dictionary<int, BattleEnemyStatusData>();
	public string gatya_xml;
	public Dictionary<string, MapInfoData> map_data = new Dictionary<string, MapInfoData>();
	public Dictionary<string, FriendMapInfoData> friend_map_data = new Dictionary<string, FriendMapInfoData>();
	public Dictionary<int, string> map_name = new Dictionary<int, string>();
	public Dictionary<int, string> field_name = new Dictionary<int, string>();
	public Dictionary<string, ClearMapData> clear_map_data = new Dictionary<string, ClearMapData>();

	// selected stage
	public string map_no;
	public string map_title;
	public string map_xml_data;
	public int adventure_kind;
	public int place_kind;
	public string user_name;
	public int user_request_id;

	// adventure and battle state
	public Dictionary<int, TileData> mapData = new Dictionary<int, TileData>();
	public int targetTileNo = define.TILE_BASE;
	public int turn;
	public int turn_count;
	public int onetuen_break = -1;
	public int adventure_decision_diceSkill_1;
	public int adventure_decision_diceSkill_2;
	public int diceWalk_1;
	public int diceWalk_2;
	public int ownerskill_plusWalk_1;
	public int ownerskill_plusWalk_2;
	public bool owner_skill_enable = true;
	public int owner_skill_turn;
	public int disaster_kind;
	public int enemy_id_cnt;
	public int enemy_count;
	public int item_count;
	public int animal_count;
	public Dictionary<int, int> DefeatEnemyData = new Dictionary<int, int>();
	public Dictionary<int, int> GetItemData = new Dictionary<int, int>();
	public int battle_enemy_id;
	public Dictionary<int, List<BattleEnemyData>> battle_enemy_data = new Dictionary<int, List<BattleEnemyData>>();
	public int battle_turn = define.TURN_PET;
	public int battle_dice_1;
	public int battle_dice_2;
	public int targetEnemy;

	// the saved game is loaded before the other components read it (CommonModel.Awake, Top, Loading)
	void Awake() {
		Load();
	}

	/// <summary>
	/// Writes all four parts every time, each under its own key.
	/// </summary>
	public void Save() {
		SavePetData();
		SaveOwnerData();
		SaveParameter();
		SaveProgressData();
	}

	// false: nothing saved yet (first play)
	public bool Load() {
		// Only the pet key decides whether a save exists. Each part loader also returns early,
		// keeping the current values, if its own key is absent.
		if (!SaveController.HasKey(PET_KEY)) return false;
		LoadPetData();
		LoadOwnerData();
		LoadParameter();
		LoadProgressData();
		return true;
	}

	public void SavePetData() {
		PetDataRapper r = new PetDataRapper();
		// Each pet becomes one save record whose lists hold a single element. LoadPetData reads
		// index 0 of each list.
		foreach (KeyValuePair<int, PlayCharaData> e in all_pet_data) {
			PlayCharaData p = e.Value;
			PetDataSaveClass s = new PetDataSaveClass();
			s.pet_id.Add(e.Key); s.pet_kind.Add(p.kind); s.pet_name.Add(p.name); s.pet_lv.Add(p.lv);
			s.pet_hp.Add(p.hp); s.pet_hp_max.Add(p.hp_max); s.pet_power.Add(p.power); s.pet_defence.Add(p.defence);
			s.pet_eat_food.Add(p.eat_food); s.pet_ex.Add(p.Ex); s.pet_attribute.Add(p.attribute);
			// Each dice map is flattened into four lists that share one index per entry.
			PutDice(p.set_move_dice_1Map, s.movedice1_set_dice_key, s.movedice1_set_dice_no, s.movedice1_set_dice_kind, s.movedice1_set_skill_kind);
			PutDice(p.set_move_dice_2Map, s.movedice2_set_dice_key, s.movedice2_set_dice_no, s.movedice2_set_dice_kind, s.movedice2_set_skill_kind);
			PutDice(p.set_battle_dice_1Map, s.battledice1_set_dice_key, s.battledice1_set_dice_no, s.battledice1_set_dice_kind, s.battledice1_set_skill_kind);
			PutDice(p.set_battle_dice_2Map, s.battledice2_set_dice_key, s.battledice2_set_dice_no, s.battledice2_set_dice_kind, s.battledice2_set_skill_kind);
			// Keys and Vals enumerate the same unchanged dictionary, so their results come out in
			// matching order.
			s.all_movedice_skill_key = Keys(p.all_movedice_skill); s.all_movedice_skill_val = Vals(p.all_movedice_skill);
			s.all_battledice1_skill_key = Keys(p.all_battle_dice1_skill); s.all_battledice1_skill_val = Vals(p.all_battle_dice1_skill);
			s.all_battledice2_skill_key = Keys(p.all_battle_dice2_skill); s.all_battledice2_skill_val = Vals(p.all_battle_dice2_skill);
			s.achievement_key = Keys(p.achievement_comp_data); s.achievement_val = Vals(p.achievement_comp_data);
			r.int_rapper.Add(s);
		}
		// The whole pet list is serialized in one call under PET_KEY.
		SaveController.SaveAndSerialize(PET_KEY, r);
	}

	public void LoadPetData() {
		// Without a saved pet key, the current pets are left untouched; otherwise they are cleared
		// before the saved ones are added.
		if (!SaveController.HasKey(PET_KEY)) return;
		all_pet_data.Clear();
		foreach (PetDataSaveClass s in SaveController.LoadAndDeserialize<PetDataRapper>(PET_KEY).int_rapper) {
			PlayCharaData p = new PlayCharaData();
			// Every field is read at index 0, so each record must hold one value per list.
			p.kind = s.pet_kind[0]; p.name = s.pet_name[0]; p.lv = s.pet_lv[0];
			p.hp = s.pet_hp[0]; p.hp_max = s.pet_hp_max[0]; p.power = s.pet_power[0]; p.defence = s.pet_defence[0];
			p.eat_food = s.pet_eat_food[0]; p.Ex = s.pet_ex[0]; p.attribute = s.pet_attribute[0];
			p.set_move_dice_1Map = GetDice(s.movedice1_set_dice_key, s.movedice1_set_dice_no, s.movedice1_set_dice_kind, s.movedice1_set_skill_kind);
			p.set_move_dice_2Map = GetDice(s.movedice2_set_dice_key, s.movedice2_set_dice_no, s.movedice2_set_dice_kind, s.movedice2_set_skill_kind);
			p.set_battle_dice_1Map = GetDice(s.battledice1_set_dice_key, s.battledice1_set_dice_no, s.battledice1_set_dice_kind, s.battledice1_set_skill_kind);
			p.set_battle_dice_2Map = GetDice(s.battledice2_set_dice_key, s.battledice2_set_dice_no, s.battledice2_set_dice_kind, s.battledice2_set_skill_kind);
			Fill(p.all_movedice_skill, s.all_movedice_skill_key, s.all_movedice_skill_val);
			Fill(p.all_battle_dice1_skill, s.all_battledice1_skill_key, s.all_battledice1_skill_val);
			Fill(p.all_battle_dice2_skill, s.all_battledice2_skill_key, s.all_battledice2_skill_val);
			Fill(p.achievement_comp_data, s.achievement_key, s.achievement_val);
			// Pets are keyed by the saved pet id. A repeated id keeps the last record.
			all_pet_data[s.pet_id[0]] = p;
		}
	}

	public void SaveOwnerData() {
		OwnerDataSaveClass s = new OwnerDataSaveClass();
		s.name = player_name;
		s.sex = owner_sex;
		s.eye = owner_eye;
		s.all_animal_data_key = Keys(all_animal_data); s.all_animal_data_value = Vals(all_animal_data);
		s.favorite_data_key = Keys(favorite_pet); s.favorite_data_value = Vals(favorite_pet);
		s.favorite_key = Keys(favorite_animal); s.favorite_val = Vals(favorite_animal);
		OwnerDataRapper r = new OwnerDataRapper();
		r.int_rapper.Add(s);
		SaveController.SaveAndSerialize(OWNER_KEY, r);
	}

	public void LoadOwnerData() {
		if (!SaveController.HasKey(OWNER_KEY)) return;
		// Only the first record is read; SaveOwnerData writes exactly one.
		OwnerDataSaveClass s = SaveController.LoadAndDeserialize<OwnerDataRapper>(OWNER_KEY).int_rapper[0];
		player_name = s.name;
		owner_sex = s.sex;
		owner_eye = s.eye;
		Fill(all_animal_data, s.all_animal_data_key, s.all_animal_data_value);
		// Fill clears the default slots and restores exactly the saved keys, which were written
		// from the same slot map.
		Fill(favorite_pet, s.favorite_data_key, s.favorite_data_value);
		Fill(favorite_animal, s.favorite_key, s.favorite_val);
	}

	public void SaveParameter() {
		ParameterSaveClass s = new ParameterSaveClass();
		// play_pet_id is stored as pet_id. Food is saved here rather than with the owner data.
		s.scene = scene; s.map_no = map_no; s.pet_id = play_pet_id; s.user_id = user_id; s.play_animal_id = play_animal_id;
		s.tutorial_clear = tutorial_clear_flg; s.tutorial_no = tutorial_no; s.complete_flg = complete_flg;
		s.recorvery_time = rocovery_time; s.food = Food; s.sound_bgm = sound_bgm; s.sound_se = sound_se;
		s.officer_pet_key = Keys(OfficerPetData); s.officer_pet_val = Vals(OfficerPetData);
		s.castle_enemy_key = Keys(CastleEnemyData); s.castle_enemy_val = Vals(CastleEnemyData);
		s.has_evorution_key = Keys(has_evorution_data); s.has_evorution_val = Vals(has_evorution_data);
		s.read_info_key = Keys(read_info_data); s.read_info_val = Vals(read_info_data);
		s.tips_data_key = Keys(tips_data); s.tips_data_val = Vals(tips_data);
		ParameterRapper r = new ParameterRapper();
		r.int_rapper.Add(s);
		SaveController.SaveAndSerialize(PARAM_KEY, r);
	}

	public void LoadParameter() {
		if (!SaveController.HasKey(PARAM_KEY)) return;
		// Reads the single record written by SaveParameter and copies each field back under the
		// same pairing.
		ParameterSaveClass s = SaveController.LoadAndDeserialize<ParameterRapper>(PARAM_KEY).int_rapper[0];
		scene = s.scene; map_no = s.map_no; play_pet_id = s.pet_id; user_id = s.user_id; play_animal_id = s.play_animal_id;
		tutorial_clear_flg = s.tutorial_clear; tutorial_no = s.tutorial_no; complete_flg = s.complete_flg;
		rocovery_time = s.recorvery_time; Food = s.food; sound_bgm = s.sound_bgm; sound_se = s.sound_se;
		Fill(OfficerPetData, s.officer_pet_key, s.officer_pet_val);
		Fill(CastleEnemyData, s.castle_enemy_key, s.castle_enemy_val);
		Fill(has_evorution_data, s.has_evorution_key, s.has_evorution_val);
		Fill(read_info_data, s.read_info_key, s.read_info_val);
		// tips_data is fully replaced, so scenes missing from the save lose their default entries.
		Fill(tips_data, s.tips_data_key, s.tips_data_val);
	}

	void SaveProgressData() {
		ProgressDataRapper r = new ProgressDataRapper();
		// One record per cleared map, keyed by map number.
		foreach (KeyValuePair<string, ClearMapData> e in clear_map_data) {
			ProgressDataSaveClass s = new ProgressDataSaveClass();
			s.map_no = e.Key; s.clear_flg = e.Value.clear_flg; s.get_rare_item = e.Value.get_rare_item_list;
			r.int_rapper.Add(s);
		}
		SaveController.SaveAndSerialize(PROGRESS_KEY, r);
	}

	void LoadProgressData() {
		if (!SaveController.HasKey(PROGRESS_KEY)) return;
		// Progress is cleared and rebuilt. A repeated map number keeps the last record.
		clear_map_data.Clear();
		foreach (ProgressDataSaveClass s in SaveController.LoadAndDeserialize<ProgressDataRapper>(PROGRESS_KEY).int_rapper) {
			ClearMapData d = new ClearMapData();
			d.clear_flg = s.clear_flg; d.get_rare_item_list = s.get_rare_item;
			clear_map_data[s.map_no] = d;
		}
	}

	// favourite slots 1..8 (FavoriteParentObjectView Icon_1..Icon_8), 0 = empty
	static Dictionary<int, int> Slots() {
		Dictionary<int, int> d = new Dictionary<int, int>();
		for (int i = 1; i <= 8; i++) d.Add(i, 0);
		return d;
	}

	static List<K> Keys<K, V>(Dictionary<K, V> d) { return new List<K>(d.Keys); }
	static List<V> Vals<K, V>(Dictionary<K, V> d) { return new List<V>(d.Values); }

	/// <summary>
	/// Clears d, then pairs keys[i] with vals[i]. If vals is shorter than keys this throws, extra
	/// vals are ignored, and a repeated key keeps its last value.
	/// </summary>
	static void Fill<K, V>(Dictionary<K, V> d, List<K> keys, List<V> vals) {
		d.Clear();
		for (int i = 0; i < keys.Count; i++) d[keys[i]] = vals[i];
	}

	/// <summary>
	/// Appends to the given lists without clearing them, so it relies on a fresh save record for
	/// each pet.
	/// </summary>
	static void PutDice(Dictionary<int, SetDiceData> m, List<int> key, List<int> no, List<int> kind, List<int> skill) {
		foreach (KeyValuePair<int, SetDiceData> e in m) {
			key.Add(e.Key); no.Add(e.Value.set_dice_no); kind.Add(e.Value.set_dice_kind); skill.Add(e.Value.set_skill_kind);
		}
	}

	/// <summary>
	/// Rebuilds a dice map from the parallel lists. Add throws on a repeated key, and each value
	/// list must be at least as long as key.
	/// </summary>
	static Dictionary<int, SetDiceData> GetDice(List<int> key, List<int> no, List<int> kind, List<int> skill) {
		Dictionary<int, SetDiceData> m = new Dictionary<int, SetDiceData>();
		for (int i = 0; i < key.Count; i++) {
			SetDiceData d = new SetDiceData();
			d.set_dice_no = no[i]; d.set_dice_kind = kind[i]; d.set_skill_kind = skill[i];
			m.Add(key[i], d);
		}
		return m;
	}
}
