using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Issue: the Result (score, exp and level-up, items, map clear, friend request), played from the player as a user would;
// and ResultModel's bonus and level rules.
public class ResultTests : IDisposable {
	static readonly string[] Start = { "wait 4", "tap Top", "wait 6" };
	// Stage 1_1_1 with the dice of --seed 1: one enemy on the way (one blow), the lower way at the branch, the goal's clear item.
	static readonly string[] Stage = { "tap AdventureSelectBtn", "wait 3", "tap StageIcon/1", "wait 1", "tap Yesbtn", "wait 10",
		"tap MoveDicePrefab(Clone) OnCrick", "wait 25", "tap BattleDiceBtn OnCrick", "wait 6", "tap EnemyTouchCenter", "wait 22",
		"tap ArrowPrefab(Clone)#2", "wait 15", "tap PopUp(Clone)", "wait 10" };
	// The map of the user ゆうた (map 2) with the dice of --seed 3: the lower way at the branch, one enemy, the goal's clear item.
	static readonly string[] UserMap = { "tap AdventureSelectBtn", "wait 3", "tap CategolySelectBtn", "wait 2", "tap MapIcon/12", "wait 2",
		"tap StageIcon/2", "wait 1", "tap Yesbtn", "wait 10", "tap MoveDicePrefab(Clone) OnCrick", "wait 10", "tap ArrowPrefab(Clone)#2", "wait 25",
		"tap BattleDiceBtn OnCrick", "wait 6", "tap EnemyTouchCenter", "wait 30", "tap PopUp(Clone)", "wait 10" };
	// From the score board: next, the exp bar to its end, the status board.
	static readonly string[] Exp = { "tap NextBtn", "wait 8", "tap GetExp", "wait 3" };

	/// <summary>
	/// Start always comes first, then the given sequences joined in order.
	/// </summary>
	static string[] Then(params string[][] commands) { return Start.Concat(commands.SelectMany(c => c)).ToArray(); }


	// The play pet walks 6 with each move die and wins each battle with one blow.
	static void Strong(CommonModel model, GameData data) {
		PlayCharaData pet = data.all_pet_data[data.play_pet_id];
		// Both move dice's faces are set, so whichever die is rolled walks 6.
		foreach (SetDiceData face in pet.set_move_dice_1Map.Values.Concat(pet.set_move_dice_2Map.Values)) face.set_skill_kind = define.FIELD_SKILL_MOVE + 6;
		pet.hp = pet.hp_max = pet.power = pet.defence = 999;
	}

	[Fact]
	public void ClearedStageScoresItsBonusesLevelsThePetUpAndSavesTheClear() {
		using PlayerRun run = new PlayerRun();
		run.SignedUp(Strong);
		// SignedUp leaves the player exited after its edit, so the play under test starts fresh
		// and reads the edited save.
		run.Start();
		string o = run.Play(Then(Stage, new[] { "show", "tap DetailBtn", "show", "tap DetailResultObject" }, Exp,
			new[] { "show", "tap HomeBtn", "wait 10", "tap AdventureSelectBtn", "wait 3", "show" }));
		// 1 turn against the target 6: 5+10+15+20+25; ミズガエル 6; clear point 20; the clear item フクロウ
		foreach (string text in new[] { "TurnBonusTxt \"75\"", "EnemyBonusTxt \"6\"", "ClearBonusTxt \"20\"", "TotalBonusTxt \"101\"", "GetAnimalCountTxt \"×1\"",
			"Icon [owner_icon_2]", "目標ターン　　　6", "ミズガエル  6 pt × 1 = 6pt" })
			Assert.Contains(text, o);
		// 101 exp: Lv 1 to 5, its stats and the skills of Lv 2 and Lv 5
		string board = o.Substring(o.IndexOf("  StatusBord"));
		// Only the text from the status board on is searched, so stats shown earlier cannot
		// satisfy these asserts. With no board, IndexOf gives -1 and Substring throws.
		foreach (string text in new[] { "Lv \"5\"", "Power \"18\"", "UpPower \"8\"", "HP \"70\"", "UpHP \"20\"", "SkillName(Clone) \"通常    Lv3\"", "SkillName(Clone) \"いどう    3\"" })
			Assert.Contains(text, board);
		Assert.Contains("[scene] Mypage", o.Substring(o.IndexOf("> tap HomeBtn")));
		// The last show is the stage select after going home; clearing 1_1_1 opened the next
		// stage.
		Assert.Contains("Stage \"STAGE:2\"", o.Substring(o.LastIndexOf("> show")));
		GameData saved = run.Saved();
		PlayCharaData pet = saved.all_pet_data[saved.play_pet_id];
		// object[] because the values are of mixed types. Exp 101 equals the total bonus above.
		Assert.Equal(new object[] { 5, 101, 70, 18, 3 }, new object[] { pet.lv, pet.Ex, pet.hp_max, pet.power, pet.all_movedice_skill.Values.Last() });
		Assert.True(saved.clear_map_data["1_1_1"].clear_flg);
		Assert.Equal(1, saved.CastleEnemyData[2]);
		Assert.Contains(define.ITEM_KIND_ANIMAL + 2, saved.all_animal_data.Values);
	}

	[Fact]
	public void FirstClearOfAManaStageGivesOneManaThroughTheServer() {
		using PlayerRun run = new PlayerRun();
		// the second move die finds a monster with each roll: the stage has no enemy of its own, so its battle is a found one
		using GameServer server = run.SignedUpOnServer(edit: (model, data) => { Strong(model, data); data.clear_map_data["1_1_1"].clear_flg = data.clear_map_data["1_1_2"].clear_flg = true;
			foreach (SetDiceData face in data.all_pet_data[data.play_pet_id].set_move_dice_2Map.Values) face.set_skill_kind = define.FIELD_SKILL_ENEMY + 9; });
		run.Start("--no-server");
		string o = run.Play(Then(new[] { "tap AdventureSelectBtn", "wait 3", "tap StageIcon/5", "wait 1", "tap Yesbtn", "wait 10",
			"tap MoveDicePrefab(Clone) OnCrick", "wait 15", "tap ArrowPrefab(Clone)#2", "wait 15", "tap MoveDicePrefab(Clone) OnCrick", "wait 15", "tap PopUp(Clone)", "wait 20",
			"tap BattleDiceBtn OnCrick", "wait 6", "tap EnemyTouchCenter", "wait 25", "tap PopUp(Clone)", "wait 10" }, Exp, new[] { "show" }));
		Assert.Contains("se_battle_win", o);
		Assert.Contains("マナを1個ゲットしました。", o);
		Assert.Equal(11, server.state.users[0].mana);
	}

	[Fact]
	public void AfterAnotherUsersMapTheOwnerGetsAFriendRequestOnYesAndNoneOnNo() {
		using PlayerRun run = new PlayerRun();
		using GameServer server = run.SignedUpOnServer(edit: (model, data) => { Strong(model, data); });
		// Seed 3 gives the dice that UserMap's taps were written for.
		run.Start("--no-server", "--seed", "3");
		string o = run.Play(Then(UserMap, Exp, new[] { "tap HomeBtn", "wait 2", "show", "tap Nobtn", "wait 10" }));
		Assert.Contains("Name \"ゆうた\"", o.Substring(o.LastIndexOf("> show")));
		Assert.Contains("[scene] Mypage", o.Substring(o.IndexOf("> tap Nobtn")));
		// The server holds exactly one other user, the map's owner. After No, that user has no
		// request.
		Assert.Empty(server.state.others.Single().requests);
		// Strong is applied again so the second play gets the same dice and one-blow battle as the
		// first.
		run.EditSave(Strong);
		run.Start("--no-server", "--seed", "3");
		o = run.Play(Then(UserMap, Exp, new[] { "tap HomeBtn", "wait 2", "tap Yesbtn", "wait 3", "show", "tap FriendRequestEndPopUp(Clone)", "wait 10" }));
		Assert.Contains("Text \"フレンド申請が完了しました\"", o.Substring(o.LastIndexOf("> show")));
		Assert.Contains("[scene] Loading", o.Substring(o.IndexOf("> tap FriendRequestEndPopUp")));
		Assert.Contains("[scene] Mypage", o.Substring(o.IndexOf("> tap FriendRequestEndPopUp")));
		Assert.Equal(new[] { 1 }, server.state.others.Single().requests);
	}

	// A result model on a game of its own: the play pet ワンニャ at Lv 1 with no skills, stage 1_1_1 (target 6 turns, clear point 20) played.
	static ResultModel Model() {
		// A fresh prefs file per model, so these rule tests never read a save left by another
		// test.
		PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".json");
		// Named as the manager, the name Dispose looks for when it destroys it.
		GameData data = new GameObject(define.MANAGER_OBJECT_NAME).AddComponent<GameData>();
		data.all_pet_data[data.play_pet_id] = new PlayCharaData { kind = 1, lv = 1 };
		data.map_no = "1_1_1";
		data.map_xml_data = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "Xml", "Map", "Map_1_1_1.xml"));
		return new GameObject(define.RESULT_MAIN_OBJECT_NAME).AddComponent<ResultModel>();
	}

	static string MasterData(string file) { return File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Xml", file)); }

	[Fact]
	public void BonusesAreTheTurnsUnderOrOverTheTargetTheFieldItemsTheDefeatsAndTheClearPoint() {
		ResultModel model = Model();
		GameData data = model.gamedata;
		data.item_data = ReadXml.CreateItemData(MasterData("FieldItem.xml"));
		data.enemy_data = ReadXml.CreteEnemyStatusData(MasterData("Enemy.xml"));
		// two 木の実 (3 each on 1_1_1) and an animal, which gives no exp; スライム 5 and ミズガエル 6
		data.GetItemData = new Dictionary<int, int> { [0] = define.ITEM_KIND_FIELD_ITEM + 1, [1] = define.ITEM_KIND_FIELD_ITEM + 1, [2] = define.ITEM_KIND_ANIMAL + 2 };
		data.DefeatEnemyData = new Dictionary<int, int> { [0] = 1, [1] = 2 };
		data.turn_count = 2;
		// 2 turns is 4 under the target 6: 5 + 10 + 15 + 20 = 50. Items: 3 + 3, and 0 for the
		// animal, = 6. Enemies: 5 + 6 = 11. Clear point: 20.
		Assert.Equal(new[] { 50, 6, 11, 20 }, new[] { model.CalculationTurnBonus(), model.CalculationGetItemBonus(), model.CalculationEnemyBonus(), model.CalculationClearBonus() });
		data.turn_count = 6;
		Assert.Equal(0, model.CalculationTurnBonus());
		data.turn_count = 9;
		// 9 turns, 3 over the target, gives -30.
		Assert.Equal(-30, model.CalculationTurnBonus());
	}

	[Fact]
	public void ExpGivesTheLevelOfTheStatusRowsWithTheirStatsAndTheSkillsOfTheRowsPassed() {
		ResultModel model = Model();
		// 99 exp is still Lv 4, 100 reaches Lv 5, and 9999 is capped at MAX_PET_LV.
		Assert.Equal(new[] { 4, 5, define.MAX_PET_LV }, new[] { model.GetPLayPetLv(99), model.GetPLayPetLv(100), model.GetPLayPetLv(9999) });
		// as the result does it: the exp before, the exp after, its level, that row's stats, the skills learned on the way
		model.SetThisSceneExp(model.GetPlayPetNowExp());
		model.SetPlayPetExp(101);
		int lv = model.GetPLayPetLv(model.GetPlayPetNowExp());
		model.SetLvUpCount(lv);
		model.UpdatePlayPetData(lv);
		model.SetPlayPetSkillLvUp(model.GetThisSceneExp());
		PlayCharaData pet = model.gamedata.all_pet_data[model.gamedata.play_pet_id];
		// 4 level-ups take the pet from Lv 1 to Lv 5.
		Assert.Equal(new[] { 4, 5, 70, 18, 9 }, new[] { model.GetLvUpCount(), pet.lv, pet.hp_max, pet.power, pet.defence });
		Assert.Equal(new[] { define.FIELD_SKILL_MOVE + 3 }, pet.all_movedice_skill.Values);
		Assert.Equal(new[] { 3 }, pet.all_battle_dice1_skill.Values);
		// exp past the last row's is the cap
		model.SetPLayPetLv(9999);
		Assert.Equal(define.MAX_PET_LV, model.GetPlayPetLv());
	}

	[Fact]
	public void OnlyTheFirstClearOfAStageWithAFiveInItsNumberIsAManaStage() {
		ResultModel model = Model();
		model.gamedata.clear_map_data["1_1_1"] = new ClearMapData();
		model.gamedata.clear_map_data["1_1_5"] = new ClearMapData();
		// map_no is still 1_1_1, which has no five in its number.
		Assert.False(model.IsManaStage());
		model.gamedata.map_no = "1_1_5";
		Assert.True(model.IsManaStage());
		// This marks 1_1_5 as cleared, so it is no longer a first clear.
		model.SetClearMapAndNextRelease();
		Assert.False(model.IsManaStage());
	}

	// The rules' models and their game are this test's own.
	public void Dispose() {
		// Only the two roots these rule tests create are destroyed. Play tests run in another
		// process, and tests run one at a time.
		foreach (GameObject root in Host.Roots.Where(r => r.name == define.RESULT_MAIN_OBJECT_NAME || r.name == define.MANAGER_OBJECT_NAME)) UnityEngine.Object.Destroy(root);
		Host.Frame();
	}
}
