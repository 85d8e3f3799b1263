using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// Issue: the adventure (stage select, play, owner skill, retire and turn limit, battle, goal), played from the player as a
// user would on a saved game whose tutorial is cleared; and the rules the play rests on (AdventureModel's walk, branches and
// turn limit, BattleModel's damage, attributes and end), in this process.
public class AdventureTests {
	/// <summary>
	/// From launch to the stage select; each wait lets the scene come up before the next tap.
	/// </summary>
	static readonly string[] Start = { "wait 4", "tap Top", "wait 6", "tap AdventureSelectBtn", "wait 3" };
	// はじまりの道 (1_1_1): the confirm's yes, Loading, then the adventure's first turn.
	static readonly string[] Stage1 = { "tap StageIcon/1", "wait 1", "tap Yesbtn", "wait 10" };
	// The event map E_1 from the server.
	static readonly string[] EventMap = { "tap CategolySelectBtn", "wait 1", "tap MapIcon/10", "wait 2", "tap E_1", "wait 1", "tap Yesbtn", "wait 10" };
	/// <summary>
	/// One turn's move: the move die, then time for the walk to finish.
	/// </summary>
	static readonly string[] Roll = { "tap MoveDicePrefab(Clone) OnCrick", "wait 8" };
	// A pet turn in a battle: the two battle dice, then the enemy in the middle.
	static readonly string[] Attack = { "tap BattleDiceBtn OnCrick", "wait 6", "tap EnemyTouchCenter", "wait 12" };

	/// <summary>
	/// Start, then the commands in order. Each argument is either one command or a whole array of
	/// them, flattened in place. Any other type throws InvalidCastException.
	/// </summary>
	static string[] Then(params object[] commands) {
		return Start.Concat(commands.SelectMany(c => c as string[] ?? new[] { (string)c })).ToArray();
	}

	// What each `show` printed, in order.
	static string[] Shows(string o) { return o.Split("> show").Skip(1).ToArray(); }

	// The map's tiles that hold a child of that name in a show (its enemies, the event's star, ...).
	static string[] Tiles(string show, string child) {
		// A tile is a line of four spaces and its number, and its children follow at six spaces.
		// The lazy repeat can't run past the next tile's line, so a child is counted only for its
		// own tile. The child must fill its whole line.
		return Regex.Matches(show, @"^    (\d+)\n(?:      .*\n)*?      " + Regex.Escape(child) + "$", RegexOptions.Multiline).Select(m => m.Groups[1].Value).ToArray();
	}



	// A straight event map from 1000 to the goal with nothing placed on it; at the goal a boss and a clear item of 5 mana.
	static string Straight(int turn_limit, int goal) {
		// Range throws when goal is below TILE_BASE. For Straight(3, 1002), the tiles run from
		// TILE_BASE to 1001, each moving to the next, and then 1002 is the goal.
		return "<Map><Base><TurnLimit>" + turn_limit + "</TurnLimit><EnemyCount>0</EnemyCount><EventCount>0</EventCount><DisasterCount>0</DisasterCount>"
			+ "<ClearPoint>10</ClearPoint><ClearItem><TileNo>" + goal + "</TileNo><Mana>5</Mana></ClearItem><Boss><TileNo>" + goal + "</TileNo></Boss></Base>"
			+ string.Concat(Enumerable.Range(define.TILE_BASE, goal - define.TILE_BASE).Select(t => "<Tile><No>" + t + "</No><Move>" + (t + 1) + "</Move></Tile>"))
			+ "<Tile><No>" + goal + "</No><Goal/></Tile></Map>";
	}

	[Fact]
	public void AStageTheServerRefusedCanBeConfirmedAgain() {
		using PlayerRun run = new PlayerRun();
		using GameServer server = run.SignedUpOnServer();
		// Kept so that the same user, with its state, can be put back later.
		GameServer.User user = server.state.users.Single();
		run.Start("--no-server");
		run.Send(Then("show"));
		// The stage list must be up first, so clearing the users hits only the confirm that
		// follows.
		run.WaitFor("StageIcon");
		// With no users, the server refuses the confirm. Adding the user back lets the same stage
		// be confirmed.
		server.state.users.Clear();
		run.Send("tap StageIcon/1", "wait 1", "tap Yesbtn", "wait 3", "show");
		run.WaitFor("ErrorPopUp(Clone)");
		server.state.users.Add(user);
		string o = run.Play(Stage1);
		Assert.Contains("[scene] Adventure", o);
	}

	[Fact]
	public void StageSelectMarksTheNewestStageListsEventFriendAndUserMapsAndWithTooLittleFoodRecoversItForAMana() {
		using PlayerRun run = new PlayerRun();
		using GameServer server = run.SignedUpOnServer(edit: (model, data) => { data.clear_map_data["1_1_1"].clear_flg = true; data.Food = 3; });
		server.state.users[0].friends.Add(9001);
		server.state.others.Add(new GameServer.User { id = 9002, name = "はるか", pet_kind = "1" });
		run.Start("--no-server");
		// The shows in order are: the stage list, the event maps, the friend map, the user map,
		// the mana prompt, the food recovered and the stage 2 confirm.
		string o = run.Play(Then("show", "tap CategolySelectBtn", "wait 1", "tap MapIcon/10", "wait 2", "show", "tap MapIcon/11", "wait 2", "show",
			"tap MapIcon/12", "wait 2", "show", "tap CategolySelectBtn", "wait 1", "tap StageIcon/2", "show", "tap Yesbtn", "wait 1", "show",
			"tap PetErrorPopUp(Clone)", "tap StageIcon/2", "show", "tap Yesbtn", "wait 10"));
		string[] shows = Shows(o);
		// the normal stages, the newest open one marked; each with the food it needs (the stage's and the pet's)
		Assert.Single(Regex.Matches(shows[0], "NewestText"));
		Assert.Contains("2 [stage_1]\n      NewestText\n      Stage \"STAGE:2\"", shows[0]);
		Assert.Contains("NeedFood \"5 + 1\"", shows[0]);
		Assert.Contains("Title \"さばくのオアシス\"", shows[1]);
		Assert.Contains("Name \"ゆうた\"\n      Title \"ルニャンのさばく\"", shows[2]);
		Assert.Contains("Name \"はるか\"\n      Title \"ワンニャの原っぱ\"", shows[3]);
		// Recovering the food costs one mana, 10 to 9, and the server's count agrees.
		Assert.Contains("BeforeMana \"10\"\n    AfterMana \"9\"", shows[4]);
		Assert.Contains("Text \"餌を回復しました！\"", shows[5]);
		Assert.Contains("Content \"のどか平原  エリア1\n森の入口\nへおつかいにいきますか？\"", shows[6]);
		Assert.Contains("[scene] Adventure", o);
		Assert.Equal(9, server.state.users[0].mana);
		GameData saved = run.Saved();
		// Food is 100 after the recovery, less the stage's 5 and the pet's 1 from NeedFood "5 +
		// 1": 94.
		Assert.Equal(new object[] { "1_1_2", 100 - 5 - 1 }, new object[] { saved.map_no, saved.Food });
	}

	[Fact]
	public void PlayWalksTheRollTakesTheChosenBranchAndMeetsEventsDisastersMovingEnemiesAndTheEnemySkill() {
		using PlayerRun run = new PlayerRun();
		run.SignedUp();
		// The seed fixes the rolls. The tiles, skills and enemy moves asserted below hold only for
		// seed 19.
		run.Start("--seed", "19");
		string o = run.Play(Then(Stage1, Roll, "show", "tap PopUp(Clone)", "wait 10", "tap MoveDicePrefab(Clone) OnCrick", "wait 6", "show",
			"tap ArrowPrefab(Clone)#1", "wait 8", "show", "tap PopUp(Clone)", "wait 10", Roll, "show"));
		string[] shows = Shows(o);
		// turn 1: two steps onto the event tile 1002, whose item is counted
		Assert.Equal(new[] { "1002" }, Tiles(shows[0], "Event_start(Clone)"));
		Assert.Contains("Title \"経験値アイテムゲット\"", shows[0]);
		Assert.Contains("TurnCount \"1\"", shows[0]);
		Assert.Contains("ItemCount \"1\"", shows[0]);
		// turn 2: the branch 1003 shows an arrow for each way; the first (1004) ends on a disaster
		Assert.Contains("TurnCount \"2\"", shows[1]);
		Assert.Equal(2, Regex.Matches(shows[1], @"^    ArrowPrefab\(Clone\)$", RegexOptions.Multiline).Count);
		Assert.Contains("Content \"次ターン移動マイナス-1\"", shows[2]);
		// turn 3: the enemy discovery skill of die 2 finds a monster
		Assert.Contains("TurnCount \"3\"", shows[3]);
		Assert.Contains("Title \"モンスター発見！\"", shows[3]);
		// the enemy walks a tile each enemy turn
		Assert.Equal(new[] { "1006" }, Tiles(shows[0], "Enemy_Blue(Clone)"));
		Assert.Equal(new[] { "1007" }, Tiles(shows[1], "Enemy_Blue(Clone)"));
		Assert.Equal(new[] { "1008", "1009" }, Tiles(shows[3], "Enemy_Blue(Clone)"));
	}

	[Fact]
	public void OwnerSkillAsksFirstThenOnYesAddsItsStepsToTheMoveDieForItsTurns() {
		using PlayerRun run = new PlayerRun();
		run.SignedUp();
		run.Start();
		string o = run.Play(Then(Stage1, "tap OwnerSkillBtnObject", "wait 2", "show", "tap Nobtn", "wait 2", "show",
			"tap OwnerSkillBtnObject", "wait 2", "tap Yesbtn", "wait 2", "show", "tap MoveDicePrefab(Clone) OnCrick", "wait 5", "show"));
		string[] shows = Shows(o);
		Assert.Contains("Content \"スキル名：ひつじダッシュ\n効果ターン数：3\n\n移動数値増減：1\n\"", shows[0]);
		Assert.Contains("OwnerSkillBtnObject [owner_skill]", shows[1]);
		Assert.DoesNotContain("OwnerSkillPopUp", shows[1]);
		Assert.Contains("OwnerSkillBtnObject [master_skill_used]\n    TurnCount \"3\"", shows[2]);
		Assert.Contains("D1_ownerskill_plus \"+1\"", shows[3]);
	}

	[Fact]
	public void RetireFromTheHeadMenuOrRunningOutOfTurnsGoesBackToMypageWithNoReward() {
		using PlayerRun run = new PlayerRun();
		using GameServer server = run.SignedUpOnServer("Map_E_1.xml", Straight(1, 1010));
		// Straight(1, 1010) stands in for E_1: a one-turn map, so the turn limit ends the play
		// before the goal.
		run.Start("--no-server");
		string o = run.Play(Then(Stage1, "tap HeadMenuBtn", "tap HeadMenu(Clone) OnRetiaClick", "show", "tap RetiaYes", "wait 8",
			"tap AdventureSelectBtn", "wait 3", EventMap, Roll, "wait 2", "tap PopUp(Clone)", "wait 7", "show", "wait 5"));
		string[] shows = Shows(o);
		Assert.Contains("MapName \"のどか平原  エリア1\nはじまりの道\"", shows[0]);
		// Searched only after the retire tap, so an earlier Mypage can't satisfy it.
		Assert.Contains("se_retia\n[scene] Loading\n[scene] Mypage", o.Substring(o.IndexOf("> tap RetiaYes")));
		// a turn of the one-turn map (its item skill finds an item on the way), then the turn over
		Assert.Contains("TurnOver(Clone)", shows[1]);
		// After the last show, the wait of 5 lets the turn over lead back to Mypage.
		Assert.Contains("[scene] Mypage", o.Substring(o.LastIndexOf("> show")));
		GameData saved = run.Saved();
		// No reward: the pet's Ex stays 0, no pet or animal is added and the mana stays 10.
		Assert.Equal(new object[] { 0, 1, 1, 10 }, new object[] { saved.all_pet_data[1].Ex, saved.all_pet_data.Count, saved.all_animal_data.Count, server.state.users[0].mana });
		Assert.DoesNotContain(saved.clear_map_data.Values, map => map.clear_flg);
	}

	[Fact]
	public void BattleWithTheBattleDiceDrawsWinsAndCountsTheEnemyOrLosesAndThePetIsOutForATurn() {
		using PlayerRun run = new PlayerRun();
		run.SignedUp();
		// the first roll meets ミズガエル on 1002: three pet turns without an end are a draw; in the enemy turn it attacks again
		run.Start();
		string o = run.Play(Then(Stage1, "tap MoveDicePrefab(Clone) OnCrick", "wait 30", Attack, "show", Attack, Attack, "wait 20", Attack, "wait 10", "show"));
		string[] shows = Shows(o);
		Assert.Contains("Center_Name \"ミズガエル\"", shows[0]);
		// its power 9 against the pet's defence 5: (9 - 5) x 1 + 1
		Assert.Contains("HP \"45/50\"", shows[0]);
		Assert.Contains("se_battle_draw", o);
		// Only a win after the last draw counts, so the draw and the win are known to be two
		// battles.
		Assert.Contains("se_battle_win", o.Substring(o.LastIndexOf("se_battle_draw")));
		Assert.Contains("EnemyCount \"1\"", shows[1]);
		Assert.DoesNotContain("1002", Tiles(shows[1], "Enemy_Blue(Clone)"));
		Assert.DoesNotContain("\nBattle\n", shows[1]);
		// a pet of 10 HP loses in its second turn: KO, and its next turn is lost
		run.EditSave((model, data) => data.all_pet_data[1].hp = data.all_pet_data[1].hp_max = 10);
		run.Start();
		o = run.Play(Then(Stage1, "tap MoveDicePrefab(Clone) OnCrick", "wait 30", Attack, Attack, "wait 5", "show"));
		Assert.Contains("se_battle_lose", o);
		string ko = Shows(o)[0];
		Assert.Contains("CharaObject\n    Ko(Clone)", ko);
		Assert.Contains("OneBreakAnim(Clone)", ko);
		Assert.Contains("TurnCount \"2\"", ko);
	}

	[Fact]
	public void BossAtTheGoalThenTheGoalAnimationTheClearItemAndTheResult() {
		using PlayerRun run = new PlayerRun();
		using GameServer server = run.SignedUpOnServer("Map_E_1.xml", Straight(3, 1002), (model, data) => data.all_pet_data[1].power = 200);
		// With the pet's power at 200, the single Attack below is asserted to win against the
		// boss.
		run.Start("--no-server");
		string o = run.Play(Then(EventMap, "tap MoveDicePrefab(Clone) OnCrick", "wait 30", "show", Attack, "wait 5", "show", "tap PopUp(Clone)", "wait 5"));
		string[] shows = Shows(o);
		Assert.Contains("Center_Name \"ボスガエル\"", shows[0]);
		Assert.Contains("se_battle_win", o);
		Assert.Contains("bgm_result", o);
		Assert.Contains("GoalReachingAnim(Clone)", shows[1]);
		Assert.Contains("Content_title \"マナを 5個ゲット！\"", shows[1]);
		// Searched after the last tap, so the result view is known to come after the goal.
		Assert.Contains("Analytics view Scene_Result", o.Substring(o.LastIndexOf("> tap PopUp(Clone)")));
	}

	// The Manager as the game's first start leaves it (GameData, CommonModel, the first pet) and model T on the object named
	// as the code finds it; disposing destroys both, so later tests find no stale Manager.
	sealed class InProcess<T> : IDisposable where T : CommonModel {
		readonly GameObject manager;
		public readonly T model;

		public InProcess(string name) {
			// Each instance gets its own prefs file, so no saved data passes between tests.
			PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "adventure-" + Guid.NewGuid().ToString("N") + ".json");
			manager = new GameObject(define.MANAGER_OBJECT_NAME);
			manager.AddComponent<GameData>();
			manager.AddComponent<CommonModel>().FirstPlayInit();
			model = new GameObject(name).AddComponent<T>();
		}

		public void Dispose() {
			UnityEngine.Object.Destroy(model.gameObject);
			UnityEngine.Object.Destroy(manager);
			// Unity's Destroy acts at the end of a frame, so a frame is run here before the next
			// test.
			Host.Frame();
		}
	}

	static string Map(string map_no) { return ((TextAsset)Resources.Load("Xml/Map/Map_" + map_no)).text; }

	// A step as AdventureController.StartMoveingChara takes it.
	static void Step(AdventureModel model, int tile_no) {
		model.SetNextMovingTile(tile_no);
		model.SetMovingTile();
		model.ReduceWalkCount();
	}

	[Fact]
	public void WalkTakesTheStepsOfTheMoveFacesAndStopsAtABranchForTheChosenWay() {
		using InProcess<AdventureModel> game = new InProcess<AdventureModel>(define.ADVENTURE_MAIN_OBJECT_NAME);
		AdventureModel model = game.model;
		model.InitAdventureData();
		model.SetAllMapData(ReadXml.ReadMapTileData(Map("1_1_1")));
		// ワンニャ's die 1 face 5 is いどう Lv3, die 2 face 5 いどう Lv1: four steps
		model.SetDiceSkill(5, 5);
		model.SetMoveCount(define.DICE_KIND_ADVENTURE_1);
		model.SetMoveCount(define.DICE_KIND_ADVENTURE_2);
		List<int> walked = new List<int>();
		// This stops at a branch as the controller does, leaving the chosen way to the caller.
		while (model.GetEnableWalk() && !model.HasBranchTile()) {
			Step(model, model.GetNextTileNo());
			walked.Add(model.GetNowTileNo());
		}
		// Three of the four steps are taken; 1003 is the branch.
		Assert.Equal(new[] { 1001, 1002, 1003 }, walked);
		Assert.Equal(new[] { 1004, 1104 }, model.GetMoveTile(1003));
		// The fourth step goes the chosen way, and no steps are left.
		Step(model, 1104);
		Assert.False(model.GetEnableWalk());
		// die 2 face 1 is アイテム発見 Lv1, no steps: only die 1 face 1's one
		model.SetDiceSkill(1, 1);
		model.SetMoveCount(define.DICE_KIND_ADVENTURE_1);
		model.SetMoveCount(define.DICE_KIND_ADVENTURE_2);
		// 1104 leads on one way only, so no arrow is needed.
		Assert.False(model.HasBranchTile());
		Step(model, model.GetNextTileNo());
		Assert.Equal(1105, model.GetNowTileNo());
		Assert.False(model.GetEnableWalk());
	}

	[Fact]
	public void TurnsCountUpToTheMapsTurnLimitAndTheNextIsOver() {
		using InProcess<AdventureModel> game = new InProcess<AdventureModel>(define.ADVENTURE_MAIN_OBJECT_NAME);
		AdventureModel model = game.model;
		model.InitAdventureData();
		model.SetLimitTurnCount(ReadXml.ReadMapLimitCount(Map("1_1_1")));
		// The limit of 1_1_1 is 10, so turns 1 to 10 are allowed and the 11th is over.
		for (int turn = 1; turn <= 10; turn++) {
			model.AddTurnCount();
			Assert.True(model.HasAdventureTurn());
		}
		model.AddTurnCount();
		Assert.False(model.HasAdventureTurn());
	}

	[Fact]
	public void DamageFollowsPowerDefenceTheAttackAttributeAndTheAttackKind() {
		using InProcess<BattleModel> game = new InProcess<BattleModel>(define.BATTLE_MAIN_OBJECT_NAME);
		// the pet: power 40 at the attack die's Lv 1 against defence 4, 40 before attribute and kind; the same random part each time
		int Pet(int own, int theirs, int kind) {
			// The seed is reset on every call, so the random part is the same each time and the
			// differences come only from the attribute and the kind.
			UnityEngine.Random.seed = 1;
			return game.model.CalculationCharaAttackDamage(40, own, 1, 4, theirs, kind);
		}
		// The baseline: no attribute advantage, normal kind. normal is 40 plus the random part.
		int normal = Pet(define.ATTRIBUTE_NONE, define.ATTRIBUTE_WATER, define.BATTLE_DICE2_NORMAL);
		// fire beats water, water green, green thunder, thunder fire: x1.5; the other way round x1
		Assert.Equal(normal + 20, Pet(define.ATTRIBUTE_FIRE, define.ATTRIBUTE_WATER, define.BATTLE_DICE2_NORMAL));
		Assert.Equal(normal + 20, Pet(define.ATTRIBUTE_WATER, define.ATTRIBUTE_GREEN, define.BATTLE_DICE2_NORMAL));
		Assert.Equal(normal + 20, Pet(define.ATTRIBUTE_GREEN, define.ATTRIBUTE_THUNDER, define.BATTLE_DICE2_NORMAL));
		Assert.Equal(normal + 20, Pet(define.ATTRIBUTE_THUNDER, define.ATTRIBUTE_FIRE, define.BATTLE_DICE2_NORMAL));
		Assert.Equal(normal, Pet(define.ATTRIBUTE_WATER, define.ATTRIBUTE_FIRE, define.BATTLE_DICE2_NORMAL));
		// スカ leaves the random part; 必殺 x1.3; 連続 x0.7 twice
		Assert.Equal(normal - 40, Pet(define.ATTRIBUTE_NONE, define.ATTRIBUTE_WATER, define.BATTLE_DICE2_SUKA));
		// 40 x 1.3 = 52, so +12.
		Assert.Equal(normal + 12, Pet(define.ATTRIBUTE_NONE, define.ATTRIBUTE_WATER, define.BATTLE_DICE2_SPECIAL));
		// Each hit is 40 x 0.7 = 28 plus the random part, so each is normal - 12.
		Assert.Equal(2 * (normal - 12), Pet(define.ATTRIBUTE_NONE, define.ATTRIBUTE_WATER, define.BATTLE_DICE2_CONTINUOUS));
		// an enemy under power 10 has no random part: (power - defence, not below 0) x attribute + 1
		Assert.Equal(5, game.model.CalculationEnemyAttackDamage(9, define.ATTRIBUTE_WATER, 5, define.ATTRIBUTE_NONE));
		// Water against green gives x1.5: (9 - 5) x 1.5 + 1 = 7.
		Assert.Equal(7, game.model.CalculationEnemyAttackDamage(9, define.ATTRIBUTE_WATER, 5, define.ATTRIBUTE_GREEN));
		// 9 - 20 stops at 0, so the least damage is 0 + 1 = 1.
		Assert.Equal(1, game.model.CalculationEnemyAttackDamage(9, define.ATTRIBUTE_WATER, 20, define.ATTRIBUTE_NONE));
	}

	[Fact]
	public void BattleEndsWithNoEnemyLeftOrNoHpOrAfterFiveActions() {
		using InProcess<BattleModel> game = new InProcess<BattleModel>(define.BATTLE_MAIN_OBJECT_NAME);
		BattleModel model = game.model;
		model.SetEnemyXmlData(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Xml", "Enemy.xml")));
		model.gamedata.tutorial_clear_flg = true;
		model.gamedata.map_no = "1_1_1";
		model.gamedata.battle_enemy_id = 1;
		model.SetPlayCharaData(model.GetPlayPetUniqueID());
		// Three enemies, as GetBattleEnemyCount asserts below.
		model.SetEnemyInfo(1, 3);
		// pet, enemy, pet, enemy: no end yet; the fifth action ends it (BattleController's draw)
		for (int action = 1; action <= 4; action++) Assert.False(model.CheckEndBattleAndSetTurnCount());
		Assert.False(model.CheckEndBattle());
		Assert.True(model.CheckEndBattleAndSetTurnCount());
		Assert.True(model.CheckEndBattle());
		// HP stops at 0 (a lose); an enemy at 0 is taken out, and none left is a win
		model.SetCharaDamageHP(999);
		Assert.Equal(0, model.GetPlayCharaInfo().hp);
		Assert.Equal(3, model.GetBattleEnemyCount());
		// ToList takes a copy, so taking enemies out in the loop doesn't change the sequence being
		// enumerated.
		foreach (BattleEnemyData enemy in model.GetAllEnemyInfo(1).ToList()) {
			model.SetEnemyDamageHP(enemy.no, 999);
			Assert.Equal(0, enemy.hp);
			model.SetEnemyDestroy(enemy.no);
		}
		Assert.Equal(0, model.GetBattleEnemyCount());
	}
}
