/*
 * Checks the pet detail in two ways. The first five facts run the player as a separate process
 * through PlayerRun: SignedUp prepares a save, Start launches the player, Play sends taps and
 * quits, and the printed screen dumps and the save read back by Saved are then checked. The last
 * two facts build PetDetailModel in this process with Model, call its rules directly, and must
 * call End so the next test starts with no game objects and no prefs file.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Issue: the pet detail (dice skills, growth, evolution, achievements, officer), played from the player as a user would,
// on a saved game whose tutorial is cleared; and PetDetailModel's growth and evolution rules, in this process.
public class PetDetailTests {
	// The pet home's play pet opens the pet detail on its move dice page.
	static readonly string[] Start = { "wait 4", "tap Top", "wait 6", "tap PlayPet", "wait 3" };

	/// <summary>
	/// Every command list starts from the pet detail's move dice page, so commands given here run
	/// after the Start steps.
	/// </summary>
	static string[] Then(params string[] commands) { return Start.Concat(commands).ToArray(); }

	/// <summary>
	/// Keeps only the output from the last "&gt; show" on, so an assertion sees the final screen
	/// and not an earlier one; LastIndexOf gives -1 and Substring throws when no show was sent.
	/// </summary>
	static string Last(string o) { return o.Substring(o.LastIndexOf("> show")); }


	// The play pet at level lv, with that Status row's exp and stats and the skills of the rows up to it.
	static void Level(CommonModel model, int lv) {
		// Setting the exp to exactly the amount that starts level lv makes the pet's level match
		// lv.
		model.SetPlayPetExp(model.GetPlayPetExpInLv(lv));
		model.UpdatePlayPetData(lv);
		// Passing 0 as the exp before, where the result scene passes the exp it started with, adds
		// the skills of every row from the first up to lv.
		model.SetPlayPetSkillLvUp(0);
	}

	[Fact]
	public void MoveDiceTakeALearnedSkillOnAFaceAndSortAndALongPressShowsTheSkill() {
		using PlayerRun run = new PlayerRun();
		// Lv 20 has learned いどう 3 (skill 13) and アイテム発見 2 (skill 14)
		run.SignedUp((model, data) => Level(model, 20));
		run.Start();
		// The first show comes before the face is picked, and the last comes after a one-second
		// hold on skill 13.
		string o = run.Play(Then("show", "tap dice2_skill1", "tap MoveDice/14", "tap MoveDiceSortBtn", "show", "hold MoveDice/13 1", "show"));
		Assert.Contains("dice2_skill1 [item_1]", o);
		Assert.Contains("      14 [item_2]", o);
		// Only output after the sort tap is checked, so the face and sort button texts are the
		// sorted ones.
		string sorted = o.Substring(o.IndexOf("> tap MoveDiceSortBtn"));
		Assert.Contains("dice2_skill1 [item_2]", sorted);
		Assert.Contains("MoveDiceSortBtn [sort_move]", sorted);
		Assert.DoesNotContain("      7 [item_1]", sorted);
		Assert.Contains("Name \"いどう\"", Last(o));
		// Saved runs after Play has quit the player, so it reads what the player wrote on exit.
		SetDiceData face = run.Saved().all_pet_data[1].set_move_dice_2Map[14];
		Assert.Equal(new[] { define.DICE_KIND_ADVENTURE_2, 1, 12 }, new[] { face.set_dice_kind, face.set_dice_no, face.set_skill_kind });
	}

	[Fact]
	public void BattleDiceTakeASkillOfTheSelectedDieOnlyAndSortAndALongPressShowsTheSkill() {
		using PlayerRun run = new PlayerRun();
		// Lv 20 has learned 通常 Lv3 (skill 7) and 通常 Lv2 (skill 8) for battle die 1
		run.SignedUp((model, data) => Level(model, 20));
		run.Start();
		string o = run.Play(Then("tap BattleTab OnBattleClick", "tap dice1_skill1", "tap BattleDice/dice1_7", "tap dice2_skill5", "tap BattleDice/dice1_8", "show",
			"tap BattleDiceSortBtn", "show", "hold dice2_skill5 1", "show"));
		Assert.Contains("NewsText \"バトルサイコロにスキルをセットしよう\"", o);
		Assert.Contains("WarningPopup(Clone)", o);
		// Removing carriage returns lets a two-line expected text match on any platform's line
		// endings.
		Assert.Contains("dice1_skill1 [attack_normal]\n        LvObject \"3\"", o.Replace("\r", ""));
		Assert.Contains("BattleDiceSortBtn [sort_normal]", o);
		Assert.Contains("Name \"回復\"", Last(o));
		PlayCharaData pet = run.Saved().all_pet_data[1];
		Assert.Equal(1, pet.set_battle_dice_1Map[7].set_dice_no);
		// Skill 7 now sits on face 1 of battle die 1, and its old key 1 is gone, while battle die
		// 2 still has all six faces.
		Assert.False(pet.set_battle_dice_1Map.ContainsKey(1));
		Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, pet.set_battle_dice_2Map.Keys.OrderBy(k => k).ToArray());
	}

	[Fact]
	public void GrowthAddsALevelAPetWithTheRowsStatsAndSkillsRemovesThemAndRefusesPastTheCap() {
		using PlayerRun run = new PlayerRun();
		// two ワンニャ and a スイテン (it teaches a water skill)
		run.SignedUp((model, data) => { model.AddGettingPetData(define.WANNYA); model.AddGettingPetData(define.WANNYA); model.AddGettingPetData(define.SUITEN); });
		run.Start();
		string o = run.Play(Then("tap TabBtn/GrowthTab OnGrowthClick", "tap GrowthBtn", "tap HelpBtn", "show", "tap GrowthHelp(Clone)",
			"tap GrowthPetIcon/2", "tap GrowthPetIcon/3", "tap GrowthPetIcon/4", "tap GrowthBtn", "tap GrowthPopUp(Clone)/Yesbtn", "wait 6", "show", "tap GrowthAnim(Clone)", "show"));
		// GrowthBtn is tapped before any pet is picked, so the player reports that it takes no
		// touches.
		Assert.Contains("GrowthBtn does not take touches now", o);
		Assert.Contains("GrowthHelp(Clone)", o);
		Assert.Contains("SkillName(Clone) \"通常    Lv3\"", o);
		Assert.Contains("SkillName(Clone) \"水    Lv", o);
		Assert.Contains("Lv \"Lv4\"", Last(o));
		Assert.Contains("HP \"げんき:65\"", Last(o));
		Assert.DoesNotContain("pet_icon_44", Last(o));
		PlayCharaData pet = run.Saved().all_pet_data[1];
		Assert.Equal(new[] { 4, 60, 65, 16 }, new[] { pet.lv, pet.Ex, pet.hp, pet.power });
		Assert.Equal(new[] { 1, 1, 1, 2, 2, 3, 3 }, pet.all_battle_dice1_skill.Values.Take(7).ToArray());
		// Dividing by ten and multiplying back drops the last digit, leaving the skill's element;
		// for example 23 gives 20.
		Assert.Equal(define.BATTLE_DICE1_SKILL_WATER, pet.all_battle_dice1_skill[8] / 10 * 10);
		// All three fed pets are used up, leaving only the play pet.
		Assert.Equal(new[] { 1 }, run.Saved().all_pet_data.Keys.ToArray());

		// At Lv 29, feeding two pets would pass the cap, so the growth is refused and nothing
		// changes.
		run.EditSave((model, data) => { Level(model, 29); model.AddGettingPetData(define.WANNYA); model.AddGettingPetData(define.WANNYA); });
		run.Start();
		o = run.Play(Then("tap TabBtn/GrowthTab OnGrowthClick", "tap GrowthPetIcon/2", "tap GrowthPetIcon/3", "tap GrowthBtn", "tap GrowthPopUp(Clone)/Yesbtn", "show"));
		Assert.Contains("最大レベルを超える成長はできません。", Last(o));
		// The level stays 29 and all three pets remain: the play pet and the two new ワンニャ.
		Assert.Equal(new object[] { 29, 3 }, new object[] { run.Saved().all_pet_data[1].lv, run.Saved().all_pet_data.Count });
	}

	[Fact]
	public void EvolutionAtTheCapWithAnItemMakesTheItemsPetAtLv1AndUsesTheItem() {
		using PlayerRun run = new PlayerRun();
		// ほのおの石 (3001): ワンニャ to ルニャン
		run.SignedUp((model, data) => { Level(model, 29); data.has_evorution_data[define.ITEM_KIND_EVOLUTION + 1] = 1; });
		run.Start();
		string o = run.Play(Then("tap TabBtn/GrowthTab OnGrowthClick", "tap EvolutionTab OnEvolutionClick", "wait 1", "show", "tap EvolutionItemBtn"));
		Assert.Contains("EvolutionItemName \"ほのおの石\"", o);
		// At Lv 29 the item button is not active yet; evolution waits for the cap.
		Assert.Contains("no active object EvolutionItemBtn", o);

		run.EditSave((model, data) => Level(model, 30));
		run.Start();
		o = run.Play(Then("tap TabBtn/GrowthTab OnGrowthClick", "tap EvolutionTab OnEvolutionClick", "wait 1", "tap EvolutionItemBtn", "show",
			"tap EvolutionPopUp(Clone)/Yesbtn", "wait 8", "show", "tap Evolution_Anim(Clone) Onclick", "wait 1", "show", "tap GrowthTab OnGrowClick", "show"));
		Assert.Contains("AfterName \"ルニャン\"", o);
		// Only output after the animation tap is checked, so the names and level shown belong to
		// the evolved pet.
		string evolved = o.Substring(o.IndexOf("> tap Evolution_Anim"));
		Assert.Contains("EvolutionItemName \"進化アイテムをもっていません\"", evolved);
		Assert.Contains("Name \"ルニャン\"\n    Lv \"Lv1\"", evolved.Replace("\r", ""));
		// the evolution page stays alone, and the grow page has its button again
		Assert.DoesNotContain("GrowLayer", evolved.Substring(0, evolved.IndexOf("> tap GrowthTab")));
		Assert.Contains("GrowthBtn", Last(o));
		GameData saved = run.Saved();
		// The evolved pet restarts at Lv 1 with no exp, and the one item it used is gone.
		Assert.Equal(new[] { define.RUNYAN, 1, 0, 0 }, new[] { saved.all_pet_data[1].kind, saved.all_pet_data[1].lv, saved.all_pet_data[1].Ex, saved.has_evorution_data[3001] });
	}

	[Fact]
	public void AchievementsStampThePetsAchievedOnesAndTheOfficerButtonWaitsForAll() {
		using PlayerRun run = new PlayerRun();
		run.SignedUp((model, data) => { data.all_pet_data[1].achievement_comp_data[1] = true; data.all_pet_data[1].achievement_comp_data[3] = true; });
		run.Start();
		// Carriage returns are removed once here, so every multi-line assertion below matches.
		string o = run.Play(Then("tap AchievementTab OnAchievementClick", "show", "tap OfficerBtn")).Replace("\r", "");
		Assert.Contains("Achievement_1\n        AchievementStmp(Clone)\n      Achievement_1_txt \"レベル5をこえた\"\n      Achievement_2\n      Achievement_2_txt", o);
		Assert.Contains("Achievement_3\n        AchievementStmp(Clone)\n      Achievement_3_txt \"スライムを倒した\"\n      Achievement_4\n      Achievement_4_txt \"レベル30をこえた\"", o);
		// Only achievements 1 and 3 are set, so the officer button stays off.
		Assert.Contains("OfficerBtn does not take touches now", o);
	}

	[Fact]
	public void OfficerSendsAnAchievedPetToTheCastleTheFifthGivesAManaAndTheLastIsRefused() {
		using PlayerRun run = new PlayerRun();
		using GameServer server = new GameServer(run.Url, Path.Combine(run.Data, "server.json"));
		server.Start();
		run.Start("--no-server");
		run.Play(PlayerRun.SignUp);
		// four ルニャン are in the castle already; both ワンニャ have every achievement
		run.EditSave((model, data) => {
			// SignedUp is not used here, so the tutorial flag is set by hand.
			data.tutorial_clear_flg = true;
			model.AddGettingPetData(define.WANNYA);
			foreach (PlayCharaData pet in data.all_pet_data.Values) for (int i = 1; i <= 4; i++) pet.achievement_comp_data[i] = true;
			// With four already in the castle, this officer send is the fifth, which earns the
			// bonus.
			data.OfficerPetData[define.RUNYAN] = 4;
		});
		run.Start("--no-server");
		string o = run.Play(Then("tap AchievementTab OnAchievementClick", "tap OfficerBtn", "tap OfficerPopUp(Clone)/Yesbtn", "wait 10", "show",
			"tap OfficerAnim(Clone)", "wait 1", "show", "tap PresentGetPopUp(Clone)", "wait 3", "show",
			"tap PlayPet", "wait 3", "tap AchievementTab OnAchievementClick", "tap OfficerBtn", "show"));
		Assert.Contains("ResultText \"ワンニャを", o);
		Assert.Contains("仕官ボーナス！", o);
		Assert.Contains("ManaText \"11\"", o);
		// The second officer tap is refused because the player now has only one pet.
		Assert.Contains("ペットが一匹しかいないため", Last(o));
		Assert.Equal(11, server.state.users[0].mana);
		GameData saved = run.Saved();
		// Pet 1 was sent away, so the play pet becomes pet 2, and one ワンニャ is counted as an
		// officer.
		Assert.Equal(new object[] { 2, 1, 1 }, new object[] { saved.play_pet_id, saved.all_pet_data.Count, saved.OfficerPetData[define.WANNYA] });
	}

	// PetDetailModel on the game's Manager, whose data is a first play's on the shipped data (the server's evolution items).
	static PetDetailModel Model(out GameData data) {
		// Each model gets a prefs file of its own, which End deletes.
		PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".json");
		GameObject manager = new GameObject(define.MANAGER_OBJECT_NAME);
		data = manager.AddComponent<GameData>();
		CommonModel common = manager.AddComponent<CommonModel>();
		// The evolution data is set from the shipped Evolution.xml before FirstPlayInit builds the
		// first-play data.
		common.SetEvolutionXmlData(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Xml", "Evolution.xml")));
		common.FirstPlayInit();
		return new GameObject(define.PETDETAIL_MAIN_OBJECT_NAME).AddComponent<PetDetailModel>();
	}

	static void End() {
		// Frame lets the destroys take effect before the prefs file is removed.
		foreach (GameObject root in Host.Roots) UnityEngine.Object.Destroy(root);
		Host.Frame();
		File.Delete(PlayerPrefs.FilePath);
	}

	[Fact]
	public void GrowthListsPetsOfThePlayKindAndTheElementalOnesWhichTeachTheirElementAndUsesThemUp() {
		PetDetailModel model = Model(out GameData data);
		foreach (int kind in new[] { define.WANNYA, define.RUNYAN, define.SUITEN, define.HUUTENN, define.RAITEN, define.ENTEN }) model.AddGettingPetData(kind);
		// Only u_id 2, a ワンニャ like the play pet, counts as growth food; the ルニャン at u_id 3 is
		// neither food nor elemental.
		Assert.Equal(new[] { 2 }, model.GetGrowthPetData().Keys.ToArray());
		Assert.Equal(new[] { 4, 5, 6, 7 }, model.GetGrowthAttributePetData().Keys.ToArray());
		foreach (int u_id in new[] { 2, 4, 5, 6, 7 }) model.SetGrowthSelectList(u_id);
		model.SetAttributePetLearnSkill();
		// The first six skills are the play pet's own, so the rest are the ones the elemental pets
		// taught.
		int[] learned = data.all_pet_data[1].all_battle_dice1_skill.Values.Skip(6).ToArray();
		Assert.Equal(learned, model.GetAttributePetLearnSkillList().ToArray());
		Assert.Equal(new[] { define.BATTLE_DICE1_SKILL_WATER, define.BATTLE_DICE1_SKILL_GREEN, define.BATTLE_DICE1_SKILL_THUNDER, define.BATTLE_DICE1_SKILL_FIRE },
			learned.Select(v => v / 10 * 10).ToArray());
		// The last digit is the learned skill's level, between 1 and 9.
		Assert.All(learned, v => Assert.InRange(v % 10, 1, 9));
		model.RemoveGrowthPet();
		// Pets 2, 4, 5, 6 and 7 are fed away and the selection is emptied; the ルニャン, pet 3,
		// remains.
		Assert.Equal(new[] { 1, 3 }, data.all_pet_data.Keys.ToArray());
		Assert.Equal(0, model.GetGrowthPetCount());
		End();
	}

	[Fact]
	public void EvolutionNeedsTheItemsPetAtTheCapAndGivesTheNewKindsLv1WithItsSkillsAdded() {
		PetDetailModel model = Model(out GameData data);
		data.has_evorution_data[3001] = 1;
		data.has_evorution_data[3002] = 1;
		data.all_pet_data[1].achievement_comp_data[1] = true;
		Assert.Equal(new[] { 3001, 3002 }, model.GetEvorutionItemData().Keys.ToArray());
		model.SetSelectedEvolutionNo(3001);
		// One level below the cap, the item cannot be used.
		data.all_pet_data[1].lv = define.MAX_PET_LV - 1;
		Assert.False(model.IsUseEvolutionItem());
		data.all_pet_data[1].lv = define.MAX_PET_LV;
		Assert.True(model.IsUseEvolutionItem());
		model.SetSelectedEvolutionNo(3002);
		// Item 3002 does not evolve a ワンニャ, so it is refused even at the cap.
		Assert.False(model.IsUseEvolutionItem());
		model.SetSelectedEvolutionNo(3001);
		Assert.Equal(new object[] { "ワンニャ", "ルニャン", define.RUNYAN }, new object[] { model.GetEvolutionPetName(), model.GetAfterEvolutionPetName(), model.GetAfterEvolutionPetId() });
		// ルニャン starts at -1 in the officer data and becomes 0 once a ルニャン exists.
		Assert.Equal(-1, data.OfficerPetData[define.RUNYAN]);
		model.SetEvolutionPetData();
		model.ReduceEvolutionItemCount();
		PlayCharaData pet = data.all_pet_data[1];
		// The expected stats come from row 1 of the ルニャン status xml.
		CharaXmlStatusData runyan = ReadXml.CreatePetStatusData("Pet_2", 2);
		Assert.Equal(new object[] { define.RUNYAN, "ルニャン", 1, 0, runyan.pet_lv_data[1].HP, runyan.pet_lv_data[1].Power },
			new object[] { pet.kind, pet.name, pet.lv, pet.Ex, pet.hp, pet.power });
		Assert.Equal(24, pet.all_movedice_skill.Count);
		// The new kind's starting battle skills follow the six that were kept.
		Assert.Equal(runyan.init_battle1_skill.Values, pet.all_battle_dice1_skill.Values.Skip(6));
		// Evolution clears every achievement, including the one set above.
		Assert.DoesNotContain(true, pet.achievement_comp_data.Values);
		Assert.Equal(0, data.OfficerPetData[define.RUNYAN]);
		Assert.Equal(new[] { 3002 }, model.GetEvorutionItemData().Keys.ToArray());
		End();
	}
}
