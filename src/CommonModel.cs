/*
 * Holds the game's shared model: one persistent MonoBehaviour that wraps the GameData component on
 * the manager object and offers getters, setters and rules over it. Awake finds that GameData,
 * then loads the play pet's level tables and the map and friend-map tables; the Set*XmlData
 * methods fill the rest from XML text passed in. Most methods read or write the pet selected by
 * play_pet_id or the animal selected by play_animal_id, so changing either ID changes what they
 * return. Other methods cover pet creation, first-play setup, per-adventure reset, food recovery
 * over time, notices and the Save/Load calls that GameData performs.
 */
#define DEBUGLOG_ON

using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Every member works on the GameData in gamedata, so nothing here is usable until Awake has run.
/// </summary>
public class CommonModel : MonoBehaviour {

	/// <summary>
	/// Kind codes accepted by SetSound: 1 selects the BGM flag and 2 selects the SE flag; any other
	/// value changes nothing.
	/// </summary>
	public const int SOUND_BGM = 1;
	public const int SOUND_SE = 2;

	/// <summary>
	/// Holds the first CommonModel that woke; GetInstance returns it.
	/// </summary>
	private static CommonModel instance = null;
	
	/// <summary>
	/// Set in Awake from the manager object; every other method reads or writes through it.
	/// </summary>
	public GameData gamedata;
	
	/// <summary>
	/// Only the first instance is registered and kept across scene loads. Later instances still run
	/// the rest of Awake and fill their own gamedata reference, but GetInstance keeps returning the
	/// first one.
	/// </summary>
	void Awake() {
		if(instance == null) {
			instance = this;
			DontDestroyOnLoad(this.gameObject);
        }
        else {
		}
		
		// Needs a scene object with the name in define.MANAGER_OBJECT_NAME carrying a GameData
		// component; otherwise the next line fails with a null reference.
		gamedata = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<GameData>();

		// Loads the level and achievement tables for the kind of the current play pet. When
		// play_pet_id is not in all_pet_data, GetPetKindByUniqueID gives -1, so the name built is
		// "Pet_-1".
		gamedata.play_pet_data = ReadXml.CreatePetStatusData("Pet_" + GetPetKindByUniqueID(GetPlayPetUniqueID()),GetPetKindByUniqueID(GetPlayPetUniqueID()));
		
		gamedata.map_data = ReadXml.CreateMapInfoData();

		gamedata.map_name = ReadXml.CreateMapName();
		gamedata.field_name = ReadXml.CreateFieldName();

		gamedata.friend_map_data = ReadXml.CreateFriendMapInfoData();
    }

	public static CommonModel GetInstance(){
		return instance;
	}
	
	/// <summary>
	/// Each Set*XmlData method parses raw XML text through ReadXml and replaces the matching table
	/// in gamedata; FirstPlayInit reads evolution_data and enemy_data, so those two must be set
	/// before it runs.
	/// </summary>
	public void SetEvolutionXmlData(string data){
		gamedata.evolution_data = ReadXml.CreateEvolutionData(data);
	}
	
	public void SetAnimalXmlData(string data){
		gamedata.animal_data = ReadXml.CreteAnimalData(data);
	}
	
	public void SetCharaItemXmlData(string data){
		gamedata.chara_data = ReadXml.CreateCharaItemData(data);
	}

	public void SetFieldItemXmlData(string data){
		gamedata.item_data = ReadXml.CreateItemData(data);
	}
	
	public void SetEnemyXmlData(string data){
		gamedata.enemy_data = ReadXml.CreteEnemyStatusData(data);
	}

	/// <summary>
	/// The gacha XML is kept as raw text, not parsed here.
	/// </summary>
	public void SetGatyaXmlData(string data){
		gamedata.gatya_xml = data;
	}
	
	
	
	/// <summary>
	/// Picks a key from a weight table: each value is the key's weight, and a key's chance is its
	/// weight divided by the total.
	/// </summary>
	public int CalculationRate(Dictionary<int, int> rate_data){
		
		int total_count = 0;
		
		foreach(int rate in rate_data.Values){

			total_count += rate;
		}
		
		// The integer form of Random.Range excludes the upper bound, so this draws 1 to
		// total_count inclusive.
		int target_rate = Random.Range(1,total_count+1);
		
		// Example: weights {10:3, 20:5, 30:2} give a total of 10; a draw of 4 becomes 1 after key
		// 10 and -4 after key 20, so 20 is returned. Which key owns which slice follows the
		// dictionary's enumeration order.
		foreach(int i in rate_data.Keys){
			
			target_rate -= rate_data[i];
			
			if ( target_rate <= 0 ){
				
		 		return i;	
			}
		}
		
		// Reached when no key is chosen, as with an empty table, where the total is 0 and the draw
		// is 1.
		return 0;
	}
	
	public int GetPlayTurn(){
		return gamedata.turn;
	}
	
	public string GetPlayPetName(){
		return gamedata.all_pet_data[gamedata.play_pet_id].name;
	}
	
	public int GetPlayPetLv(){
		return gamedata.all_pet_data[gamedata.play_pet_id].lv;
	}
	
	public int GetPlayPetHP(){
		return gamedata.all_pet_data[gamedata.play_pet_id].hp_max;
	}
	
	public int GetPlayPetPower(){
		return gamedata.all_pet_data[gamedata.play_pet_id].power;
	}
	
	public int GetPlayPetDefence(){
		return gamedata.all_pet_data[gamedata.play_pet_id].defence;
	}
	public int GetPlayPetEatFood(){
		return gamedata.all_pet_data[gamedata.play_pet_id].eat_food;
	}
	
	/// <summary>
	/// Example: with current Ex 120 and next level's threshold 250, the result is 130. At the level
	/// cap, the fixed define.MAX_PET_LV_EXP is returned instead, because no level+1 row is read.
	/// </summary>
	public int GetPlayCharaNextEx(){
		
		//次のレベルまでの経験値（現在値）
		int now_exp = gamedata.all_pet_data[gamedata.play_pet_id].Ex;
		
		if ( define.MAX_PET_LV == gamedata.all_pet_data[gamedata.play_pet_id].lv ){
			
			//※MAXに達している場合は最大レベル用の値を返す
			return define.MAX_PET_LV_EXP;
			
		} else {
		
		//規定値
		int next_exp = gamedata.play_pet_data.pet_lv_data[GetPlayPetLv()+1].Ex;
		
		//つまり返すのは、２つの差分
		return next_exp - now_exp;
			
		}
	}
	
	public int GetMana(){
		return gamedata.Mana;
	}
	
	public void SetMana( int mana ){
		gamedata.Mana = mana;
	}
	
	public void SetNowTimeServer(string time){
		gamedata.now_time = time;
	}
	
	public string GetNowTimeSever(){
		return gamedata.now_time;
	}
	
	/// <summary>
	/// Returns a new dictionary filled with the same slot-to-ID pairs, so callers may change it
	/// without touching gamedata.favorite_pet.
	/// </summary>
	public Dictionary<int,int> GetAllFavoritePet(){
		
		Dictionary<int,int> all_fpet = new Dictionary<int, int>();
		
		foreach(int key in gamedata.favorite_pet.Keys){
			
			all_fpet.Add(key, gamedata.favorite_pet[key]);
		}
		
		return all_fpet;
	}

	/// <summary>
	/// 0 stands for both a missing slot and an empty one; AddGettingPetData fills slots holding 0.
	/// </summary>
	public int GetFavoritePetUniqueIDByFavoritePlace(int place){
		
		//お気に入りの位置指定から、それと結びついて紐付られているPETのユニークIDを返す。

		if ( gamedata.favorite_pet.ContainsKey(place) ){
			return gamedata.favorite_pet[place];
		}
		
		return 0;
		
	}
	
	public int GetFavoriteAnimalByFavoritePlace(int place){
		
		//お気に入りの位置指定から、それと結びついて紐付られている動物のユニークIDを返す。
		
		if ( gamedata.favorite_animal.ContainsKey(place) ){
			return gamedata.favorite_animal[place];
		}
		
		return 0;
		
	}
	
	/// <summary>
	/// The indexer throws if favorite_no is not a slot key.
	/// </summary>
	public void SetPlayPetByFavorite(int favorite_no){
		
		//現在のPETを設定する。
		
		gamedata.play_pet_id = gamedata.favorite_pet[favorite_no];
		// The play pet's level tables are reloaded for the new pet's kind, so level, experience
		// and skill lookups use the right table.
		gamedata.play_pet_data = ReadXml.CreatePetStatusData("Pet_" + GetPetKindByUniqueID(GetPlayPetUniqueID()),GetPetKindByUniqueID(GetPlayPetUniqueID()));
	}
	
	public void SetPlayAnimalByFavorite(int favorite_no){
		
		gamedata.play_animal_id = gamedata.favorite_animal[favorite_no];

	}
	
	
	public void SetBattleTurn(int turn){
		gamedata.battle_turn = turn;
	}
	
	/// <summary>
	/// Skill numbers pack kind and level into two digits: 53 is kind 5, level 3. Any dice kind
	/// other than the two adventure dice gives 0.
	/// </summary>
	public int GetDependMapDiceLv(int dice_kind){
		
		if ( define.DICE_KIND_ADVENTURE_1 == dice_kind ){
			return GetMapDiceSkillLv(gamedata.adventure_decision_diceSkill_1);
		}else if ( define.DICE_KIND_ADVENTURE_2 == dice_kind ){
			return GetMapDiceSkillLv(gamedata.adventure_decision_diceSkill_2);
		}
		
		return 0;
	}
	
	/// <summary>
	/// Ones digit of a packed skill number, e.g. 53 gives 3.
	/// </summary>
	public int GetMapDiceSkillLv(int skill_no){
		return skill_no % 10;	
	}
	
	/// <summary>
	/// Gives the kind back in its tens form: a decided skill of 53 gives 50, matching
	/// GetDiceSkillKind.
	/// </summary>
	public int GetDependMapDiceSkillKind(int dice_kind){
		
		 if ( define.DICE_KIND_ADVENTURE_1 == dice_kind ){
			return GetMapDiceSkillKind(gamedata.adventure_decision_diceSkill_1) * 10;
		 } else if ( define.DICE_KIND_ADVENTURE_2 == dice_kind ){
			return GetMapDiceSkillKind(gamedata.adventure_decision_diceSkill_2) * 10;
		 }
		
		return 0;
	}
	
	public int GetMapDiceSkillKind(int skill_no){
		return skill_no / 10;	
	}
	
	/// <summary>
	/// Scans the play pet's chosen move dice for the entry on face surface_no and returns its skill
	/// number. It returns 0 when the face is not set or the dice kind is not an adventure dice.
	/// </summary>
	public int GetMapDiceSkillNo(int dice_kind, int surface_no){
		
		if ( define.DICE_KIND_ADVENTURE_1 == dice_kind ){
		
			foreach ( SetDiceData data in gamedata.all_pet_data[GetPlayPetUniqueID()].set_move_dice_1Map.Values ){
				if ( surface_no == data.set_dice_no ){
					return data.set_skill_kind;
				}
			}
		}else if ( define.DICE_KIND_ADVENTURE_2 == dice_kind ){
			
			foreach ( SetDiceData data in gamedata.all_pet_data[GetPlayPetUniqueID()].set_move_dice_2Map.Values ){
				if ( surface_no == data.set_dice_no ){
					return data.set_skill_kind;
				}
			}
		}
		
		return 0;
	}
	
	public int GetBattleDiceSkillNo(int dice_kind, int surface_no){
		
		if ( define.DICE_KIND_BATTLE_1 == dice_kind ){
			
			foreach ( SetDiceData data in gamedata.all_pet_data[GetPlayPetUniqueID()].set_battle_dice_1Map.Values ){
				if ( surface_no == data.set_dice_no ){
					return data.set_skill_kind;
				}
			}
			
		}else if ( define.DICE_KIND_BATTLE_2 == dice_kind ){
			
			foreach ( SetDiceData data in gamedata.all_pet_data[GetPlayPetUniqueID()].set_battle_dice_2Map.Values ){
				if ( surface_no == data.set_dice_no ){
					return data.set_skill_kind;
				}
			}
		}
		
		return 0;
	}	
	
	/// <summary>
	/// Unlike GetBattleDiceSkillNo, this reads the pet's learned battle skill list directly by key,
	/// so an unknown u_id throws instead of returning 0.
	/// </summary>
	public int GetBattleDiceSkillNoByUniqueID(int dice_kind, int u_id){
		
		if ( define.DICE_KIND_BATTLE_1 == dice_kind ){
			
			return gamedata.all_pet_data[GetPlayPetUniqueID()].all_battle_dice1_skill[u_id];
			
		}else if ( define.DICE_KIND_BATTLE_2 == dice_kind ){
			
			return gamedata.all_pet_data[GetPlayPetUniqueID()].all_battle_dice2_skill[u_id];

		}
		
		return 0;
	}	
	
	/// <summary>
	/// Random.Range(2,5) gives 2, 3 or 4. Below level 7, rare and super-rare ranks are multiplied;
	/// from level 7, only super-rare is. Example: rate 10, rare, lv 5 gives 20, 30 or 40; other
	/// ranks keep their rate.
	/// </summary>
	public int CalculationAppearanceRate(int rate, int rank, int lv) {
		
		if ( lv < 4 ) {
			if ( define.RANK_RARE == rank || define.RANK_SUPERRARE == rank ) {
				rate *= Random.Range(2,5);
			}
		}
		else if ( 4 <= lv && lv <= 6 ) {
			if ( define.RANK_RARE == rank || define.RANK_SUPERRARE == rank ) {
				rate *= Random.Range(2,5);
			}
		}else {
			if ( define.RANK_SUPERRARE == rank ) {
				rate *= Random.Range(2,5);
			}
		}
		
		
		return rate;
	}
	
	/// <summary>
	/// -1 marks an unknown unique ID; Awake and the SetPlayPet methods pass it on into the pet data
	/// name.
	/// </summary>
	public int GetPetKindByUniqueID(int u_ID){
		
		if ( !gamedata.all_pet_data.ContainsKey(u_ID) ){
			return -1;
		}
		
		return gamedata.all_pet_data[u_ID].kind;
		
	}

	public int GetAnimalKindByUniqueID(int u_ID){
		
		Debug.Log("u_ID:" + u_ID);
		
		return gamedata.all_animal_data[u_ID];
		
	}
	
	/// <summary>
	/// Stored animal values carry the define.ITEM_KIND_ANIMAL offset; FirstPlayInit stores 1 +
	/// ITEM_KIND_ANIMAL, which gives back 1 here.
	/// </summary>
	public int GetAnimalOriginalKindByUniqueID(int u_ID){
		
		return gamedata.all_animal_data[u_ID] - define.ITEM_KIND_ANIMAL;
		
	}

	public int GetPlayPetUniqueID(){
		return gamedata.play_pet_id;
	}
	
	/// <summary>
	/// Copies the pet's stats and the references to its skill and dice dictionaries into
	/// play_chara_Data, which battle code reads through GetPlayCharaInfo.
	/// </summary>
	public void SetPlayCharaData(int u_ID){

		gamedata.play_chara_Data.name = GetPlayPetName();
		gamedata.play_chara_Data.kind = gamedata.all_pet_data[u_ID].kind;
		gamedata.play_chara_Data.attribute = gamedata.all_pet_data[u_ID].attribute;

		gamedata.play_chara_Data.lv = gamedata.all_pet_data[u_ID].lv;
		
		gamedata.play_chara_Data.hp_max = gamedata.all_pet_data[u_ID].hp;
		gamedata.play_chara_Data.hp = gamedata.all_pet_data[u_ID].hp_max;
		gamedata.play_chara_Data.power = gamedata.all_pet_data[u_ID].power;
		gamedata.play_chara_Data.defence = gamedata.all_pet_data[u_ID].defence;
		gamedata.play_chara_Data.eat_food = gamedata.all_pet_data[u_ID].eat_food;
		gamedata.play_chara_Data.Ex = gamedata.all_pet_data[u_ID].Ex;
		gamedata.play_chara_Data.all_movedice_skill = gamedata.all_pet_data[u_ID].all_movedice_skill;
		gamedata.play_chara_Data.all_battle_dice1_skill = gamedata.all_pet_data[u_ID].all_battle_dice1_skill;
		gamedata.play_chara_Data.all_battle_dice2_skill = gamedata.all_pet_data[u_ID].all_battle_dice2_skill;

		gamedata.play_chara_Data.set_move_dice_1Map = gamedata.all_pet_data[u_ID].set_move_dice_1Map;
		gamedata.play_chara_Data.set_move_dice_2Map = gamedata.all_pet_data[u_ID].set_move_dice_2Map;
		gamedata.play_chara_Data.set_battle_dice_1Map = gamedata.all_pet_data[u_ID].set_battle_dice_1Map;
		gamedata.play_chara_Data.set_battle_dice_2Map = gamedata.all_pet_data[u_ID].set_battle_dice_2Map;		

		
	}
	
	/// <summary>
	/// The key is the current count, so records are keyed 0, 1, 2 and so on. This holds as long as
	/// entries are only removed by the Clear in InitAdventureData.
	/// </summary>
	public void SetDefeatEnemy(int enemy_no){
		
		//倒した敵の記録
		gamedata.DefeatEnemyData.Add(gamedata.DefeatEnemyData.Count, enemy_no);
		
	}
		
	public int GetEnemyCount(){
		return gamedata.DefeatEnemyData.Count;
	}
	
	/// <summary>
	/// Keeps the thousands up to hundred-thousands digits: 12345 becomes 12 and then 12, giving
	/// 12000; 2001234 becomes 2001 and then 1, giving 1000.
	/// </summary>
	public int ItemKind(int item_no){
		int val = item_no;
		
		val = val / 1000;
		val = val % 1000;
		
		return val * 1000;
	}
	
	
	/// <summary>
	/// Counts gathered items whose ItemKind is the field-item kind; GetAnimalCount counts every
	/// other entry, so the two always add up to GetItemData.Count.
	/// </summary>
	public int GetItemCount(){
		

		int items=0;
		
		foreach(int i in gamedata.GetItemData.Values){
			
			//if normal item.
			if ( define.ITEM_KIND_FIELD_ITEM == ItemKind(i) ){
				items++;
			}
			
		}
		
		return items;
	}
	
	public int GetAnimalCount(){
		
		int items=0;
		
		foreach(int i in gamedata.GetItemData.Values){
			
			if ( define.ITEM_KIND_FIELD_ITEM != ItemKind(i) ){
				items++;
			}
			
		}
		
		return items;
	}
	
	
	public string GetNowMapNo(){
		return gamedata.map_no;
	}
	
	public int GetTurnCount(){
		return gamedata.turn_count;
	}
	
	/// <summary>
	/// Same split as GetMapDiceSkillKind and GetMapDiceSkillLv, taken from a raw number: 53 gives
	/// 50 and 3.
	/// </summary>
	public int GetDiceSkillKind(int no){
		return (no / 10) * 10;
	}
	
	public int GetDiceSkillLv(int no){
		return no % 10;
	}
	
	
	
	public int GetPlayOwnerID(){
		return gamedata.play_animal_id;
	}
	
	
	public int GetPlayOwnerKind(){
		return gamedata.all_animal_data[gamedata.play_animal_id];
		
	}

	public int GetPlayOwnerOriginalKind(){
		return gamedata.all_animal_data[gamedata.play_animal_id] - define.ITEM_KIND_ANIMAL;
		
	}
	
	public int GetOwnerOriginalKind(int u_id){
		return gamedata.all_animal_data[u_id] - define.ITEM_KIND_ANIMAL;
	}
	
	
	/// <summary>
	/// Strips the animal offset from a stored value, the reverse of the offset FirstPlayInit adds.
	/// </summary>
	public int GetOriginalOwnerID(int num){
		Debug.Log("num:" + num);
		return num - define.ITEM_KIND_ANIMAL;
	}
	
	public string GetOwnerAnimalName(int u_id){
		
		//動物の名前取得
		return gamedata.animal_data[u_id].Name;
		
	}
	
	public string GetOwnerSkillName(int owner_id){
		return gamedata.animal_data[owner_id].skill_name;
	}
	
	public int GetOwnerSkillEffecttTurn(int owner_id){
		return gamedata.animal_data[owner_id].skill_turn;
	}

	public Dictionary<int, int> GetOwnerSkillEffect(int owner_id){
		return gamedata.animal_data[owner_id].skill_effect_data;
	}
	
	public string GetOwnerSkillContent(int owner_id){
		return gamedata.animal_data[owner_id].contents;
	}

	public string GetOwnerSkillCaption(int owner_id){
		return gamedata.animal_data[owner_id].caption;
	}
	
	public bool HasOwnerSkillTurnCount(){
		
		if ( 0 < gamedata.owner_skill_turn ){
			return true;
		}
		
		return false;
	}

	public void SetScene(int scene){
		gamedata.scene = scene;
	}
	

	public int GetScene(){
		
		return gamedata.scene;
	}
	
	public bool HasOwnerSkillWithEnemyAppearance(int kind){
		
		if ( define.OWNER_SKILL_APPEARANCE_ENEMY == kind ){
			return true;
		}
		
		return false;
	}
	
	public int GetMapKind(){
		
		//ゲームデータに冒険種類が設定されているので、それそのまま返す。
		
		
		return gamedata.adventure_kind;
	}
	
	public int GetMapPlaceKind(){
		
		return gamedata.place_kind;
	}
	
	public PlayCharaData GetPlayCharaInfo(){
		return gamedata.play_chara_Data;
	}
	
	/// <summary>
	/// First '_' part of a map string: "3_5_2" gives "3".
	/// </summary>
	public string GetFieldString(string str){
		
		//Map用
		string[] sp_str = str.Split('_');
		
		return sp_str[0];
		
	}
	
	public bool LoadAllData(){
		
		//全てのセーブデータを反映させる
		return gamedata.Load();
	}
	
	/// <summary>
	/// Reverse lookup from the play pet's ID to its favorite slot; 0 means it is in no slot.
	/// </summary>
	public int GetPlayPetFavorotePosition(){
		
		//再生成主のユニークIDからお気に入りの番号を探す。に。。
		
		foreach(int key in gamedata.favorite_pet.Keys){
			if ( GetPlayPetUniqueID() == gamedata.favorite_pet[key] ){
				return key;
			}
		}
		
		return 0;
	}

	public int GetPlayAnimalFavorotePosition(){
		
		//再生成主のユニークIDからお気に入りの番号を探す。に。。
		
		foreach(int key in gamedata.favorite_animal.Keys){
			if ( GetPlayOwnerID() == gamedata.favorite_animal[key] ){
				return key;
			}
		}
		
		return 0;
	}

	/// <summary>
	/// Like SetPlayPetByFavorite, this reloads play_pet_data so the level tables match the new
	/// pet's kind.
	/// </summary>
	public void SetPlayPetByUniqueID(int u_id){
		
		gamedata.play_pet_id = u_id;
		gamedata.play_pet_data = ReadXml.CreatePetStatusData("Pet_" + GetPetKindByUniqueID(GetPlayPetUniqueID()),GetPetKindByUniqueID(GetPlayPetUniqueID()));
		
	}
	
	public void SetPlayAnimalByUniqueID(int u_id){
		
		gamedata.play_animal_id = u_id;
	}
	
	public void SaveAllData(){
		gamedata.Save();
	}
	public void SaveOwnerData(){
		gamedata.SaveOwnerData();
	}
	
	public void SaveParameter(){
		gamedata.SaveParameter();
	}
	
	public void LoadParameter(){
		gamedata.LoadParameter();
	}
	
	public void SavePetData(){
		gamedata.SavePetData();
	}
	
	public void LoadPetData(){
		gamedata.LoadPetData();
	}
	
	public void LoadOwnerData(){
		gamedata.LoadOwnerData();
	}
	
	/// <summary>
	/// Only stores Ex; level, stats and skills change through UpdatePlayPetData and
	/// SetPlayPetSkillLvUp.
	/// </summary>
	public void SetPlayPetExp(int exp){
		gamedata.all_pet_data[gamedata.play_pet_id].Ex = exp;
	}
	
	/// <summary>
	/// Levels above the cap return a fixed 9999 instead of a table lookup; a level missing from the
	/// table throws.
	/// </summary>
	public int GetPlayPetExpInLv(int lv){
		if (define.MAX_PET_LV < lv){
			return 9999;
		}
		
		return gamedata.play_pet_data.pet_lv_data[lv].Ex;
	}
	
	/// <summary>
	/// Sets the stored pet's level, then sets its hp and hp_max to that level's table HP, which
	/// refills HP. A level above the cap leaves the pet unchanged.
	/// </summary>
	public void UpdatePlayPetData(int lv){				
		if (define.MAX_PET_LV < lv){
			return;
		}		
		Debug.Log("Lv!!!!" + lv);		
		gamedata.all_pet_data[gamedata.play_pet_id].lv = lv;
		gamedata.all_pet_data[gamedata.play_pet_id].hp = gamedata.play_pet_data.pet_lv_data[lv].HP;
		gamedata.all_pet_data[gamedata.play_pet_id].hp_max = gamedata.play_pet_data.pet_lv_data[lv].HP;
		gamedata.all_pet_data[gamedata.play_pet_id].power = gamedata.play_pet_data.pet_lv_data[lv].Power;
		gamedata.all_pet_data[gamedata.play_pet_id].defence = gamedata.play_pet_data.pet_lv_data[lv].Defense;
		gamedata.all_pet_data[gamedata.play_pet_id].eat_food = gamedata.play_pet_data.pet_lv_data[lv].Food;
	
	}
	
	/// <summary>
	/// Gathers the skills gained on levels min_lv+1 through max_lv, keyed 0 upward in level order.
	/// Equal levels give an empty result, and missing level rows are skipped.
	/// </summary>
	public Dictionary<int,DiceSkillData> GetLearnSkill(int min_lv, int max_lv){
		
		Dictionary<int,DiceSkillData> result_data = new Dictionary<int, DiceSkillData>();
		
		// Starting at min_lv+1 leaves out skills already gained at the old level.
		for( int i = min_lv + 1 ; i <= max_lv ; i++){
			
			if ( gamedata.play_pet_data.pet_lv_data.ContainsKey(i) ){
				
				Dictionary<int,DiceSkillData> skilldata = gamedata.play_pet_data.pet_lv_data[i].get_skill_data;
			
				foreach(DiceSkillData data in skilldata.Values){
					result_data.Add(result_data.Count,data);
				}
			}
		}
		
		
		return result_data;
	}
	
	public int GetPLayPetLv(int exp){
		
		// Expects the level rows to enumerate in ascending order. With thresholds {1:0, 2:100,
		// 3:250}, exp 120 first falls below 250 at key 3, so level 2 is returned. When no row
		// exceeds exp, the cap level is returned if its threshold is reached, else 0.
		foreach(int key in gamedata.play_pet_data.pet_lv_data.Keys){
			if ( gamedata.play_pet_data.pet_lv_data[key].Ex > exp ){
				return key - 1;
			}
		}
		
		//MAXレベルとの比較
		if ( gamedata.play_pet_data.pet_lv_data[define.MAX_PET_LV].Ex <= exp){
			return define.MAX_PET_LV;
		}
		
		return 0;
	}

	
	/// <summary>
	/// The old level comes from now_exp and the new level from the stored Ex, so SetPlayPetExp must
	/// run first. Each learned skill is appended to the list its skill_kind names under key
	/// Count+1, which expects keys numbered 1 to Count; Dictionary.Add throws if that key already
	/// exists. Skills whose kind matches none of the three dice are dropped.
	/// </summary>
	public void SetPlayPetSkillLvUp(int now_exp){
		
		Dictionary<int, DiceSkillData> learn_skill_data = GetLearnSkill( GetPLayPetLv( now_exp ), GetPLayPetLv( GetPlayPetNowExp() ));	

		foreach(int key in learn_skill_data.Keys){

			if ( define.DICE_KIND_ADVENTURE_1 == learn_skill_data[key].skill_kind ){
			
				gamedata.all_pet_data[gamedata.play_pet_id].all_movedice_skill.Add(
					gamedata.all_pet_data[gamedata.play_pet_id].all_movedice_skill.Count + 1, 	//key
					learn_skill_data[key].skill_no );		//value;
			
				
			}else if ( define.DICE_KIND_BATTLE_1 == learn_skill_data[key].skill_kind ){
			
				gamedata.all_pet_data[gamedata.play_pet_id].all_battle_dice1_skill.Add(
					gamedata.all_pet_data[gamedata.play_pet_id].all_battle_dice1_skill.Count + 1, 	//key
					learn_skill_data[key].skill_no );		//value;
				
			}else if ( define.DICE_KIND_BATTLE_2 == learn_skill_data[key].skill_kind ){
			
				gamedata.all_pet_data[gamedata.play_pet_id].all_battle_dice2_skill.Add(
					gamedata.all_pet_data[gamedata.play_pet_id].all_battle_dice2_skill.Count + 1, 	//key
					learn_skill_data[key].skill_no );		//value;
			
			}
		}
		
		
		
	}
	
	public int GetPlayPetNowExp(){
		return gamedata.all_pet_data[gamedata.play_pet_id].Ex;
	}


	//LV毎の味方コマンド系ｘｍｌ
	public int GetUpPowerValue(int before_lv, int after_lv){
		
		// Stat gain between two levels, e.g. Power 12 at before_lv and 15 at after_lv gives 3. A
		// missing after_lv gives 0, but a missing before_lv throws; the next three methods follow
		// the same rule.
		if ( !gamedata.play_pet_data.pet_lv_data.ContainsKey(after_lv ) ){
			return 0;
		}
		return gamedata.play_pet_data.pet_lv_data[after_lv].Power - gamedata.play_pet_data.pet_lv_data[before_lv].Power;
		
	}
	
	public int GetUpDefenceValue(int before_lv, int after_lv){
		
		if ( !gamedata.play_pet_data.pet_lv_data.ContainsKey(after_lv ) ){
			return 0;
		}
		return gamedata.play_pet_data.pet_lv_data[after_lv].Defense - gamedata.play_pet_data.pet_lv_data[before_lv].Defense;
	}
	
	public int GetUpHPValue(int before_lv, int after_lv){
		
		if ( !gamedata.play_pet_data.pet_lv_data.ContainsKey(after_lv ) ){
			return 0;
		}
		return gamedata.play_pet_data.pet_lv_data[after_lv].HP - gamedata.play_pet_data.pet_lv_data[before_lv].HP;
	}
	
	public int GetUpFoodEatValue(int before_lv, int after_lv){
		
		if ( !gamedata.play_pet_data.pet_lv_data.ContainsKey(after_lv ) ){
			return 0;
		}
		return gamedata.play_pet_data.pet_lv_data[after_lv].Food- gamedata.play_pet_data.pet_lv_data[before_lv].Food;
	}

	/// <summary>
	/// Strips the evolution offset to get the evolution ID.
	/// </summary>
	public int GetEvolutionUniqueID(int num){
		return num - define.ITEM_KIND_EVOLUTION;
	}
	
	
	/// <summary>
	/// For "3_5_2", returns map_name[3], two spaces, then field_name[5]. Null or empty input
	/// returns empty text.
	/// </summary>
	public string GetMapTitleContent(string map_no){
		
		//適当に文字連結させて作るテキストを返す。
		//タイトルコンテント
		
		if ( map_no == null || string.Empty == map_no ) {
			return string.Empty;
		}
		

		string[] sp_str = map_no.Split('_');
		
		// int.Parse throws if the first part is not a number, and the index must exist in
		// map_name.
		string title = gamedata.map_name[int.Parse(sp_str[0])];
		
		title = string.Concat( title, "  " , gamedata.field_name[int.Parse(sp_str[1])] );
		
		return title;
	}
	
	public string GetStageString(string str){
		
		//取得したい文字列の場所を返す
		
		string[] sp_str = str.Split('_');
		
		// Third '_' part, e.g. "3_5_2" gives "2"; fewer than three parts throws.
		return sp_str[2];
	}
	
	public int GetOwnerSex(){

		return gamedata.owner_sex;
	}
	
	public int GetPetLv(int u_id){
		return gamedata.all_pet_data[u_id].lv;
	}
	
	public string GetStageTitle(string map_no){
		
		return gamedata.map_data[map_no].Title;
		
	}
	
	public bool HasEnemyId(int enemy_id){
		
		if ( gamedata.enemy_data.ContainsKey(enemy_id) ){
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Acts on the play_chara_Data copy, not on all_pet_data.
	/// </summary>
	public void SetRecoveryHPMax(){
		
		gamedata.play_chara_Data.hp = gamedata.play_chara_Data.hp_max;
	}
	
	public int GetUserId(){
		return gamedata.user_id;
	}
	
	public void SetUserId(int u_id){
		gamedata.user_id = u_id;
	}
	
	//GET PET DATA
	public void AddGettingPetData(int kind){
		
		// Builds a new level-1 pet of the given kind from its XML data and stores it under the
		// first free unique ID. A kind with no data adds nothing.
		int uniqueid = kind;
		
		//アイテムの固有IDを割り振る
		
		PlayCharaData getting_data = new PlayCharaData();
		
		CharaXmlStatusData kind_data = ReadXml.CreatePetStatusData("Pet_" + kind.ToString(), kind);
		
		if ( null == kind_data ){
			return;
		}
		
		getting_data.kind = kind;
		
		getting_data.name = kind_data.name;
		getting_data.attribute = kind_data.attribute;
		
		if ( define.WANNYA == getting_data.kind ){
			getting_data.lv = 1;
			getting_data.Ex = 0;
		}else{
			getting_data.lv = 1;
			getting_data.Ex = 0;
		}
		
		// Stats come from the level-1 row, so every kind's table needs a row for level 1.
		getting_data.hp_max = kind_data.pet_lv_data[getting_data.lv].HP;
		getting_data.hp = kind_data.pet_lv_data[getting_data.lv].HP;
		
		getting_data.power = kind_data.pet_lv_data[getting_data.lv].Power;
		getting_data.defence = kind_data.pet_lv_data[getting_data.lv].Defense;
		getting_data.eat_food = kind_data.pet_lv_data[getting_data.lv].Food;
		
		getting_data.all_movedice_skill = kind_data.init_move_skill;
	
		
		//各ダイスのスキルセットを行う。
		int surface_no = 1;
		int surface_no2 =1;

		
		// Move skills with keys below 7 go on move dice 1 and the rest on move dice 2, each with
		// faces numbered from 1 in enumeration order. Example: keys 1 to 12 give faces 1 to 6 on
		// both dice.
		foreach(int key in getting_data.all_movedice_skill.Keys){
			
			SetDiceData skill = new SetDiceData();
			
			if ( key < 7){
				skill.set_dice_kind = define.DICE_KIND_ADVENTURE_1;
				skill.set_dice_no = surface_no;

				skill.set_skill_kind = getting_data.all_movedice_skill[key];
				getting_data.set_move_dice_1Map.Add(key,skill);
				
				surface_no++;
			}else{
			
				skill.set_dice_kind = define.DICE_KIND_ADVENTURE_2;
				skill.set_dice_no = surface_no2;
				skill.set_skill_kind = getting_data.all_movedice_skill[key];
				getting_data.set_move_dice_2Map.Add(key,skill);
				
				surface_no2++;
			}
			
		}



		//battle_1
		
		getting_data.all_battle_dice1_skill = kind_data.init_battle1_skill;
		
		// Face numbering starts again at 1 for each battle dice.
		surface_no = 1;
		foreach(int key in getting_data.all_battle_dice1_skill.Keys){
			
			SetDiceData skill = new SetDiceData();
			
			skill.set_dice_kind = define.DICE_KIND_BATTLE_1;
			skill.set_dice_no = surface_no;
			skill.set_skill_kind = getting_data.all_battle_dice1_skill[key];
			getting_data.set_battle_dice_1Map.Add(key,skill);
			
			surface_no++;
		}
		

		//battle_2

		getting_data.all_battle_dice2_skill = kind_data.init_battle2_skill;
		
		surface_no = 1;
		foreach(int key in getting_data.all_battle_dice2_skill.Keys){
			
			SetDiceData skill = new SetDiceData();
			
			skill.set_dice_kind = define.DICE_KIND_BATTLE_2;
			skill.set_dice_no = surface_no;
			skill.set_skill_kind = getting_data.all_battle_dice2_skill[key];
			getting_data.set_battle_dice_2Map.Add(key,skill);
			
			surface_no++;
		}
		
		
		//ゲッティング
		for ( int i=1; i<=4; i++ ){
			
			// Four achievement flags, keyed 1 to 4 to match the loop in UpdateAchievementData.
			getting_data.achievement_comp_data.Add(i,false);
			
		}
		
		// Stored in DateTime ticks of local time.
		getting_data.obtaining_date = System.DateTime.Now.Ticks;
		
			
		// Takes the lowest unused ID from 1 to MAX_PET_COUNT-1. When all are used, the pet is not
		// stored, but the catalogue below is still updated.
		for(int i = 1; i < define.MAX_PET_COUNT; i++){
			
			if ( !gamedata.all_pet_data.ContainsKey(i) ){
				//アイテムプッシュ
				gamedata.all_pet_data.Add(i, getting_data);
				// The new ID goes into the first favorite slot holding 0; the loop expects slots
				// keyed 1 to Count.
				if ( gamedata.favorite_pet.ContainsValue(0) ){
					for(int j=1; j <= gamedata.favorite_pet.Count; j++){
						if ( gamedata.favorite_pet[j] == 0 ){
							gamedata.favorite_pet[j] = i;
							break;
						}
					}
				}
				break;
			}
		}
		
		
		//図鑑
		if ( -1 == gamedata.OfficerPetData[getting_data.kind] ){
			// The indexer throws if the kind has no catalogue entry; FirstPlayInit creates an
			// entry for each kind that has pet data.
			gamedata.OfficerPetData[getting_data.kind] = 0;	//０はおやっさんが使用していないことを表す。
		}
	}
	
	public void SetUserData(string name, int sex, int eye){
		
		gamedata.player_name = name;
		gamedata.owner_sex = sex;
		gamedata.owner_eye = eye;

	}
	
	public int GetOwnerEye(){
		return gamedata.owner_eye;
	}	
	
	public void SetUserName(string name){
		gamedata.player_name = name;
	}
	
	public string GetPlyerName(){
		return gamedata.player_name;
	}
	
	public string GetFieldAndMapString(string str){
		
		//Map用
		string[] sp_str = str.Split('_');
		
		if ( sp_str.Length < 2 ){
			return string.Empty;
		}
		
		string result = sp_str[0] + "_" + sp_str[1];
		
		return result;
	}
	
	
	/// <summary>
	/// Flags are only ever set to true, so an achievement stays complete once met. Kinds that match
	/// no case, such as the empty string for a missing entry, are skipped.
	/// </summary>
	public void UpdateAchievementData(){
		
		//実績現状情報更新メソッド
		
		for ( int i = 1; i <= 4; i++ ){
			
			//各実績条件を現状データと比較する。
			//１つでも実績を満了しているものがあれば true
			
			string kind = GetAchievementKind( i );
			
			// The map achievement is met when its value equals the current map number.
			if ( define.XML_ACHIEVEMENT_MAP == kind ){
				string value = GetAchievementValue(i);
				
				if ( value == GetNowMapNo() ){
					
					//条件クリア
					Debug.Log("COMP!!!");
					gamedata.all_pet_data[gamedata.play_pet_id].achievement_comp_data[i] = true;
				}
				
			}else if ( define.XML_ACHIEVEMENT_LV == kind ){
				
				// int.Parse throws on a non-numeric value; example: a value of "10" is met once
				// the play pet reaches level 10.
				if ( int.Parse(GetAchievementValue(i)) <= GetPlayPetLv() ){
					
					//条件クリア
					gamedata.all_pet_data[gamedata.play_pet_id].achievement_comp_data[i] = true;
				}
				
			}else if ( define.XML_ACHIEVEMENT_ENEMY == kind ){
				
				// Met if any defeated enemy number recorded in this adventure equals the value.
				foreach ( int enemy_no in gamedata.DefeatEnemyData.Values ){
					if ( int.Parse(GetAchievementValue(i)) == enemy_no ){
						
						//条件クリア
						gamedata.all_pet_data[gamedata.play_pet_id].achievement_comp_data[i] = true;
						break;
					}
				}
				
				
			}
		}
		
	}
	
	/// <summary>
	/// Reads the XML on every call; the kind must have pet data, or status is null.
	/// </summary>
	public string GetPetName(int kind){
		
		CharaXmlStatusData status = ReadXml.CreatePetStatusData("Pet_" + kind.ToString(), kind);
		
		return status.name;
	}
	
	public int GetPlayPetKind(){
		
		return gamedata.all_pet_data[gamedata.play_pet_id].kind;
	}
	
	public void SetTutorialNo(int no){
		
		gamedata.tutorial_no = no;
	}
	
	public int GetTutorialNo(){
		return gamedata.tutorial_no;
	}
	
	
	/// <summary>
	/// Resets the per-adventure state for a new run; saved pet, animal and favorite data are left
	/// alone.
	/// </summary>
	public void InitAdventureData(){

		//ＨＰの回復
		SetRecoveryHPMax();
		
		gamedata.mapData.Clear();
		
		//敵の討伐情報
		gamedata.DefeatEnemyData.Clear();			
		
		//アイテムの討伐情報
		gamedata.GetItemData.Clear();
		
		//カウント
		gamedata.turn_count = 0;
		gamedata.enemy_count = 0;
		gamedata.item_count = 0;
		gamedata.animal_count = 0;

		gamedata.turn = 0;
		
		// The target tile starts at define.TILE_BASE and the turn owner at define.TURN_PET.
		gamedata.targetTileNo = define.TILE_BASE;
			
		//転がる
		gamedata.adventure_decision_diceSkill_1 = 0;
		gamedata.adventure_decision_diceSkill_2 = 0;
		gamedata.diceWalk_1 = 0;
		gamedata.diceWalk_2 = 0;
		
		gamedata.ownerskill_plusWalk_1 = 0;
		gamedata.ownerskill_plusWalk_2 = 0;
		
		gamedata.disaster_kind = 0;
		
		gamedata.battle_enemy_id = 0;

		gamedata.owner_skill_enable = true;
		gamedata.owner_skill_turn = 0;
		gamedata.battle_enemy_data.Clear();
		gamedata.targetEnemy = 0;
		gamedata.battle_dice_1 = 0;
		gamedata.battle_dice_2 = 0;

		gamedata.battle_turn = define.TURN_PET;

		gamedata.onetuen_break = -1;

		gamedata.enemy_id_cnt = 0;
	}
	
	
	/// <summary>
	/// Turns a login-age code into a display label and writes it to obj's tk2dTextMesh. An unknown
	/// code leaves the label empty, so only the prefix shows; Commit applies the new text to the
	/// mesh.
	/// </summary>
	public void SetLoginTime(string login_time, GameObject obj){
		
		string loginTime = string.Empty;
		
		if ( "5m" == login_time){
			loginTime = "5分";
		}else if ( "30m" == login_time){
			loginTime = "30分";
		}else if ( "1h" == login_time){
			loginTime = "1時間";
		}else if ( "3h" == login_time){
			loginTime = "3時間";
		}else if ( "1d" == login_time){
			loginTime = "1日";
		}else if ( "3d" == login_time){
			loginTime = "3日以内";
		}else if ( "4d" == login_time){
			loginTime = "3日以上";
		}

		obj.GetComponent<tk2dTextMesh>().text =  "ログイン：" + loginTime;
		obj.GetComponent<tk2dTextMesh>().Commit();
	}
	
	public bool GetTutorialClearFlg(){
		return gamedata.tutorial_clear_flg;
	}

	public void SetTutorialClearFlg(bool flg){
		//チュートリアルクリアを保存する。
		
		gamedata.tutorial_clear_flg = flg;

	}
	
	/// <summary>
	/// An empty string marks an unknown achievement number; GetAchievementValue has no such check
	/// and throws instead.
	/// </summary>
	public string GetAchievementKind(int achi_no){
		
		if ( gamedata.play_pet_data.achievement_data.ContainsKey( achi_no ) ){
			return gamedata.play_pet_data.achievement_data[achi_no].kind;
		}
		
		return string.Empty;
		
	}
	
	public string GetAchievementValue(int achi_no){
		return gamedata.play_pet_data.achievement_data[achi_no].value;
	}	
	
	
	/// <summary>
	/// Fills the starting data once. The dictionary Adds throw if the keys already exist, so it
	/// suits fresh data only.
	/// </summary>
	public void FirstPlayInit(){
		
		//１日最後にプレイした日付
		SaveNowTime();
		
		//===================
		//初回プレイ時にする処理
		//===================
		
		//特定項目を一つ取得しておく
		gamedata.all_animal_data.Add( gamedata.all_animal_data.Count + 1, 1 + define.ITEM_KIND_ANIMAL );
		// The added animal gets ID Count+1, so favorite slot 1 points at it only when
		// all_animal_data was empty.
		gamedata.favorite_animal[1] = 1;

		//カタログ
		foreach ( int key in gamedata.evolution_data.Keys ){
			// Each evolution and enemy starts at 0, so evolution_data and enemy_data must be
			// loaded first.
			gamedata.has_evorution_data.Add ( key, 0 );
		}
		
		//キャッスル
		foreach ( int key in gamedata.enemy_data.Keys ){
			gamedata.CastleEnemyData.Add ( key, 0 );
		}
		
		// Kinds with pet data start as -1 in the catalogue, except define.WANNYA, which starts at
		// 0; kinds with no data get no entry.
		for(int i=1; i< define.MAX_PET_COUNT; i++ ){

			CharaXmlStatusData kind_data = ReadXml.CreatePetStatusData("Pet_" + i.ToString(), i);
			
			if ( null == kind_data ){
				continue;
			}
			
			if ( define.WANNYA == i ){
				gamedata.OfficerPetData.Add( i, 0 );
			}else{
				gamedata.OfficerPetData.Add( i, -1 );
			}
		}
		
		Dictionary<string, MapInfoData> mapdata = ReadXml.CreateMapInfoData();
		
		foreach ( string key in mapdata.Keys ){
			
			ClearMapData data = new ClearMapData();
			data.clear_flg = false;
			
			gamedata.clear_map_data.Add ( key, data );
		}
		
		// Runs after OfficerPetData is filled, because AddGettingPetData indexes it by kind.
		AddGettingPetData(define.WANNYA);
		
		//食事管理
		gamedata.Food_Max = 100;
		// The food cap starts at 100, with food full.
		gamedata.Food = gamedata.Food_Max;
	}
	
	
	public string GetRecorveryTime(){
		return gamedata.rocovery_time;
	}
	
	/// <summary>
	/// Takes elapsed seconds and adds one food per whole interval. If the interval were 300, a time
	/// of 750.5 adds 2 and returns 150.5, the time left toward the next point.
	/// </summary>
	public double CalculateRecorveryFoodInTime(double time){

		
		//時間から回復食事を回数分取得する
		int food_recovery = (int)time / define.RECORVERY_FOOD_TIME;
		
		Debug.Log("food_recovery:" + food_recovery);
		
		// 0 when less than one interval has passed.
		if ( food_recovery < 1 ){
			return 0d;
		}
		
		// 0 when the cap is reached, since leftover time no longer counts.
		if ( true == CalculateRecorveryFoodInValue(food_recovery)){
			return 0d; 
		}
		
		return (time % define.RECORVERY_FOOD_TIME);
	}

	public int GetFoodMax(){
		return gamedata.Food_Max;
	}
	public int GetFood(){
		return gamedata.Food;
	}

	/// <summary>
	/// Adds val and returns false while the total stays within Food_Max; otherwise food is clamped
	/// and true is returned. Example: cap 100, food 95: val 3 gives 98 and false, val 10 gives 100
	/// and true.
	/// </summary>
	public bool CalculateRecorveryFoodInValue(int val){
	
		if ( gamedata.Food_Max < gamedata.Food + val ){
			if ( gamedata.Food_Max < 100 ){
				gamedata.Food = 100;
				return true;
			}
			
			gamedata.Food = gamedata.Food_Max;
			return true;
		}else {
			gamedata.Food = gamedata.Food + val;
		}
		
		return false;
	}
	
	public void SaveNowTime(){
		//時間保存
		System.DateTime now_time = System.DateTime.Now;	
		// Stored as text in the current culture's date format.
		gamedata.rocovery_time = now_time.ToString();
	}
	
	/// <summary>
	/// Adds one food and returns the seconds until the next one. When food is already at the cap,
	/// it stays full and -1 is returned.
	/// </summary>
	public double CalculateRemainTime(){

		
		//保存から回復できる食糧を計算し残り時間を算出する
		if ( gamedata.Food_Max < gamedata.Food + 1 ){
			gamedata.Food = gamedata.Food_Max;
			
			return -1d;
		}else {
			gamedata.Food = gamedata.Food + 1;	
		}
		
		//１回復するまでの時間を取得する（単位は秒）
		return define.RECORVERY_FOOD_TIME;
	}
	
	public bool IsFoodMax(){
		//食糧が最大値かを取得する
		if ( gamedata.Food_Max == gamedata.Food ){
			return true;
		}
		return false;
	}
	
	public void SetFriendMax(int max){
		//仲間の最大数を登録
		gamedata.Friend_Max = max;
	}
	
	public void SetFarmMax(int max){
		//農場の最大数を登録
		gamedata.Farm_Max = max;
	}
	
	public int GetFarmMax(){
		return gamedata.Farm_Max;
	}
	
	public int GetFriendMax(){
		return gamedata.Friend_Max;
	}
	
		
	public void SetFoodMax(int max){
		gamedata.Food_Max = max;
	}
	
	public void SetFoodMaxRecovery(){
		gamedata.Food = gamedata.Food_Max;
	}
	
	/// <summary>
	/// Any kind other than the two SOUND_ constants is ignored.
	/// </summary>
	public void SetSound(int kind, bool flg){
		//音のフラグを設定する
		
		//kind１がBGM
		if ( kind == CommonModel.SOUND_BGM ){
			gamedata.sound_bgm = flg;
		}else if ( kind == CommonModel.SOUND_SE ){
			gamedata.sound_se = flg;
		}
		
	}
	
	public bool GetSoundBgm(){
		return gamedata.sound_bgm;
	}
	
	public bool GetSoundSE(){
		return gamedata.sound_se;
	}
	
	/// <summary>
	/// Reads the XML again on each call; nothing is cached.
	/// </summary>
	public CharaXmlStatusData GetPetDataInKind(int kind){
		
		return ReadXml.CreatePetStatusData("Pet_" + kind.ToString(), kind);

	}
	
	public string GetAdventureMapTitle(){
		
		return gamedata.map_title;
	}
	
	public int GetAttribute(int kind){
		CharaXmlStatusData status = ReadXml.CreatePetStatusData("Pet_" + kind, kind);
		return status.attribute;
	}
	
	public void SetInfoData(int id, string title, string text, string date, string pre_text, int pre_type, int pre_cnt){
		
		if ( !gamedata.info_data.ContainsKey(id) ){
			
			//無かったら追加する
			
			InfoData new_data = new InfoData();
			
			// Inserts a new notice or overwrites the fields of an existing one with the same id.
			new_data.title = title;
			new_data.text = text;
			new_data.regist_data = date;
			new_data.present_cnt = pre_cnt;
			new_data.present_text = pre_text;
			new_data.present_type = pre_type;

			gamedata.info_data.Add(id,new_data);
		} else {
			//データ更新	
			
			gamedata.info_data[id].title = title;
			gamedata.info_data[id].text = text;
			gamedata.info_data[id].regist_data = date;
			gamedata.info_data[id].present_cnt = pre_cnt;
			gamedata.info_data[id].present_text = pre_text;
			gamedata.info_data[id].present_type = pre_type;
		}
		
		//リードインフォ
		if ( !gamedata.read_info_data.ContainsKey(id) ){
			// The read flag is added only for a new id, so updating a notice keeps its read state.
			gamedata.read_info_data.Add(id, false);
		}
		
	}
	
	/// <summary>
	/// Counts every notice whose read flag is false.
	/// </summary>
	public int GetNotReadInfoCount(){
		
		//一つも読んでいないインフォカウント
		
		int info_cnt = 0;
		
		foreach( bool cnt in gamedata.read_info_data.Values ){
			
			if ( !cnt ){
				info_cnt++;
			}
			
		}
		
		return info_cnt;
	}
	
	public bool IsFavoritePet(int u_id){
		
		if ( gamedata.favorite_pet.ContainsValue(u_id) ){
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Only the pet record is removed; favorite slots and play_pet_id may still hold the ID, and
	/// CheckPlaypetId and CheckFavoriteId handle those.
	/// </summary>
	public void ReleasePet(int u_id){
		
		//解放
		if ( gamedata.all_pet_data.ContainsKey(u_id) ){
			gamedata.all_pet_data.Remove(u_id);
		}
		
	}
	
	/// <summary>
	/// Unknown scenes return true.
	/// </summary>
	public bool GetTipsData(int scene){
		
		if ( gamedata.tips_data.ContainsKey(scene) ){
			return gamedata.tips_data[scene] ;
		}
		
		return true;
	}

	/// <summary>
	/// Only scenes already in tips_data can be marked; unknown scenes stay unknown.
	/// </summary>
	public void SetTipsData(int scene){
		
		if ( gamedata.tips_data.ContainsKey(scene) ){
			gamedata.tips_data[scene] = true;
		}
	}
	
	/// <summary>
	/// null marks a map number with no friend-map data.
	/// </summary>
	public FriendMapInfoData GetFriendMapData(string map_no){
		
		if ( !gamedata.friend_map_data.ContainsKey(map_no) ){
			return null;
		}
		
		return gamedata.friend_map_data[map_no];
	}
	
	public void SetFod(int food){
		
		gamedata.Food = food;
	}
	
	public bool GetCompleteFlg(){
		
		return gamedata.complete_flg;
	}
	
	// 再生中のイルが無かった場合、playpetidがおかしくなるため。
	public void CheckPlaypetId(){
		
		// When the play pet ID is missing, the first key in enumeration order is used. With no
		// pets at all, the ID is left unchanged.
		if ( !gamedata.all_pet_data.ContainsKey(gamedata.play_pet_id) ){
			
			//ネクストキー。キーが見つからないので、初期化。
			foreach ( int key in gamedata.all_pet_data.Keys ){
				gamedata.play_pet_id = key;
				return;
			}
		}
		
	}

	public void CheckFavoriteId(){
		//お気に入りＩＤが重複することを防ぐ。
		HashSet<int> temp = new HashSet<int>();
		
		// Slots 1 to Count are visited in order, and any later slot repeating an ID is cleared to
		// 0. Example: {1:5, 2:5, 3:7} becomes {1:5, 2:0, 3:7}.
		for ( int i=1; i <= gamedata.favorite_pet.Count; i++ ){
			
			//すでにＩＤが登録されている＝Addできない
			if ( !temp.Add( gamedata.favorite_pet[i] ) ){
				gamedata.favorite_pet[i] = 0;
			}
			
		}
		
	}

	/// <summary>
	/// Uses the Android JNI bridge: current activity, application context, PackageManager, then
	/// this package's PackageInfo. It returns the versionName field, so it works only when running
	/// on Android.
	/// </summary>
	public string GetBundleVersion(){
		string bundleVersion = string.Empty;

		AndroidJavaClass jcu  = new AndroidJavaClass("com.unity3d.player/UnityPlayer"); //UnityプレイヤークラスのJavaオブジェクトの生成
		AndroidJavaObject joCurrentActivity = jcu.GetStatic<AndroidJavaObject>("currentActivity"); //currentActivityの取得
		AndroidJavaObject joContext = joCurrentActivity.Call<AndroidJavaObject>("getApplicationContext"); //アプリケーション・コンテキストの取得
		AndroidJavaObject joPackageManager = joContext.Call<AndroidJavaObject>("getPackageManager"); //PackageManagerオブジェクトの取得
		AndroidJavaObject joPackageInfo = joPackageManager.Call<AndroidJavaObject>(
		"getPackageInfo",
		joContext.Call<string>("getPackageName"),
		joPackageManager.GetStatic<int>("GET_ACTIVITIES")
		); //パッケージの情報取得
		
		string versioncode = joPackageInfo.Get<string>("versionName"); //バージョン名の取得

		bundleVersion = versioncode;
		
		return bundleVersion;
	}

	/// <summary>
	/// Sets the play pet's stored kind to define.KINGUBIBIRI; the play pet ID must exist in
	/// all_pet_data.
	/// </summary>
	public void CheckKINGUBIBIRIBug() {
		int u_id = GetPlayPetUniqueID();
		gamedata.all_pet_data[u_id].kind = define.KINGUBIBIRI;
	}
}
