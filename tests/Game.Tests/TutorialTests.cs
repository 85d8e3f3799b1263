using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// Issue: the guided tutorial and the per-screen tips, played from the player as a user would.
public class TutorialTests {
	static readonly string[] Start = { "wait 4", "tap Top", "wait 6" };

	// n pages of the tutorial's text, each shown, then touched for the next.
	static string[] Pages(int n) { return Enumerable.Repeat(new[] { "show", "tap TutorialText(Clone)" }, n).SelectMany(c => c).ToArray(); }

	// n pages of a screen's tip.
	static string[] Tip(int n) { return Enumerable.Repeat(new[] { "show", "tap TipsText(Clone)" }, n).SelectMany(c => c).ToArray(); }

	/// <summary>
	/// Strings and string arrays are flattened in order; any other argument type throws on the
	/// cast.
	/// </summary>
	static string[] Play(params object[] commands) { return commands.SelectMany(c => c as string[] ?? new[] { (string)c }).ToArray(); }

	/// <summary>
	/// The text before the first show is skipped, so shows[0] is the first show.
	/// </summary>
	static string[] Shows(string o) { return o.Split("> show").Skip(1).ToArray(); }

	// The map's tiles that hold a child of that name in a show.
	static string[] Tiles(string show, string child) {
		// A tile line at four spaces, then its deeper lines, up to a direct child at six spaces. A
		// line at four spaces ends the tile, so a child is never credited to the tile before it.
		return Regex.Matches(show, @"^    (\d+)\n(?:      .*\n)*?      " + Regex.Escape(child) + "$", RegexOptions.Multiline).Select(m => m.Groups[1].Value).ToArray();
	}

	// Each page's text, in the order given, found in the output one after the other.
	static void InOrder(string o, IEnumerable<string> texts) {
		int at = 0;
		foreach (string text in texts) {
			int i = o.IndexOf("Text \"" + text + "\"", at);
			Assert.True(i >= 0, "not shown in order: " + text);
			// at stays on the match itself, so consecutive pages with equal text may be found at
			// one place.
			at = i;
		}
	}

	/// <summary>
	/// Entries equal to "Sprite" are not looked for in the output.
	/// </summary>
	static IEnumerable<string> Texts(Dictionary<int, string> pages) { return pages.Values.Where(p => p != "Sprite"); }


	[Fact]
	public void ANewPlayerIsLedThroughMypageStageSelectTheTutorialStageResultAndEvolutionThenGetsFiveManaAndTheButtons() {
		using PlayerRun run = new PlayerRun();
		run.Start();
		string o = run.Play(Play(PlayerRun.SignUp,
			// Mypage (its arrow on the adventure button), the locked head menu; stage select and the tutorial stage
			Pages(4), "tap MenuBtn", "tap AdventureSelectBtn", "wait 3", Pages(5), "tap StageIcon/0_0_0", "wait 1", "tap Yesbtn", "wait 10",
			// the first page's back closes the start's texts; turn 1: two steps onto the event 1002; the first enemy turn
			"show", "tap TutorialText(Clone)/BackBtn", "wait 5", Pages(3), "tap MoveDicePrefab(Clone) OnCrick", "wait 8", "show", "tap PopUp(Clone)", "wait 3",
			Pages(3), "wait 6", Pages(2), "wait 8",
			// turn 2: the branch 1003, the detail map, the one open arrow (1004), on to the event 905
			Pages(2), "tap MoveDicePrefab(Clone) OnCrick", "wait 8", Pages(3), "tap MiniMapObject", "wait 2", "tap DetailMapObject OnClickBackBtn", "wait 2",
			Pages(2), "tap ArrowPrefab(Clone)#2", "tap ArrowPrefab(Clone)#1", "wait 8", "show", "tap PopUp(Clone)", "wait 3", Pages(2), "wait 14",
			// turn 3: the owner skill, three steps onto the enemy 1008, the battle, the item of the dice
			Pages(3), "tap OwnerSkillBtnObject", "wait 2", "tap Yesbtn", "wait 3", Pages(2), "wait 2", "tap MoveDicePrefab(Clone) OnCrick", "wait 10",
			Pages(1), "wait 20", Pages(3), "wait 2", "tap BattleDiceBtn OnCrick", "wait 6", Pages(2), "tap EnemyTouchCenter", "wait 12",
			"tap BattleDiceBtn OnCrick", "wait 6", "tap EnemyTouchCenter", "wait 12", "show", "tap PopUp(Clone)", Pages(1), "wait 14",
			// turn 4: the last branch to the goal 1011 and its clear item; the result
			"tap MoveDicePrefab(Clone) OnCrick", "wait 8", Pages(2), "tap ArrowPrefab(Clone)#1", "wait 8", "show", "tap PopUp(Clone)", "wait 6",
			Pages(2), "tap SimpleResultObejct/NextBtn", "wait 10", "tap Result/GetExp", "wait 4", Pages(2), "tap StatusBord/HomeBtn", "wait 10",
			// the evolution lesson: pet detail, growth, evolution, the level to the cap, the stone; then Mypage again
			Pages(3), "tap ShopBtn", "tap PlayPet", "wait 3", Pages(2), "tap TabBtn/GrowthTab OnGrowthClick", "wait 1", Pages(2),
			"tap EvolutionTab OnEvolutionClick", "wait 1", Pages(2), "wait 1", Pages(2), "tap EvolutionItemBtn", "tap EvolutionPopUp(Clone)/Yesbtn", "wait 8",
			"tap Evolution_Anim(Clone) Onclick", "wait 1", Pages(3), "wait 6", "show", "tap MenuBtn", "show"));
		string[] shows = Shows(o);
		// every page of every part, in the order they are met (the start's second page was closed by its back)
		List<string> pages = Texts(ReadXml.ReadTutorialMypageData()).Concat(Texts(ReadXml.ReadTutorialSelectAdventureData())).ToList();
		// Parts in the order met, 17 between 6 and 7. Take(99) keeps every page of any part
		// shorter than 100.
		foreach (int n in new[] { 1, 2, 3, 4, 5, 6, 17, 7, 8, 9, 11, 12, 13, 10, 14, 15, 16 }) pages.AddRange(Texts(ReadXml.ReadTutorialAdventureData(n)).Take(n == 1 ? 1 : 99));
		for (int n = 1; n <= 6; n++) pages.AddRange(Texts(ReadXml.ReadTutorialEvolutionData(n)));
		InOrder(o, pages);
		// The page under key 1 of the first part, closed by its back, is never shown.
		Assert.DoesNotContain(ReadXml.ReadTutorialAdventureData(1)[1], o);
		Assert.Contains("MenuBtn does not take touches now", o);
		Assert.Contains("ArrowPrefab(Clone)#2 does not take touches now", o);
		Assert.Contains("ShopBtn does not take touches now", o);
		// No mana before the tutorial's reward.
		Assert.Contains("ManaText \"0\"", shows[0]);
		// the fixed dice, items and enemies of 0_0_0
		string item1 = shows.First(s => s.Contains("きのこを見つけました！")), animal = shows.First(s => s.Contains("動物の実 ヒツジ"));
		Assert.Equal(new[] { "1002" }, Tiles(item1, "Event_start(Clone)"));
		Assert.Equal(new[] { "905" }, Tiles(animal, "Event_start(Clone)"));
		Assert.Equal(new[] { "1106", "1008" }, Tiles(animal, "Enemy_Blue(Clone)"));
		Assert.Contains("Center_Name \"スライム\"", o);
		Assert.Contains(shows, s => s.Contains("木の実を見つけました！") && s.Contains("EnemyCount \"2\""));
		Assert.Contains("Content_title \"進化アイテム ほのおの石\nを見つけました！\"", o);
		Assert.Contains("GetEvolutionCountTxt \"×1\"", o);
		// the end: the evolved pet, 5 mana, the head menu open, the tutorial saved as cleared
		Assert.Contains("Name \"ルニャン\"", shows[^2]);
		Assert.Contains("ManaText \"5\"", shows[^2]);
		Assert.Contains("\nMenu\n", shows[^1]);
		Assert.True(run.Saved().tutorial_clear_flg);
		// A new start reads the saved flag: Mypage opens with no tutorial layer and keeps the 5
		// mana.
		run.Start();
		o = run.Play(Start.Append("show").ToArray());
		Assert.Contains("Analytics view Scene_PetMain", o);
		Assert.DoesNotContain("TutorialLayer", o);
		Assert.Contains("ManaText \"5\"", o);
	}

	[Fact]
	public void EachScreensTipShowsOnItsFirstVisitOnly() {
		using PlayerRun run = new PlayerRun();
		run.SignedUp();
		// The same route as below but without the tips' pages, for the second start.
		string[] visits = { "tap OwnerBtn", "wait 3", "tap AllBtn", "wait 3", "tap OwnerBtn", "wait 3", "tap FriendBtn", "wait 3", "tap HomeBtn", "wait 3",
			"tap PlayPet", "wait 3", "tap HomeBtn", "wait 3", "tap AdventureSelectBtn", "wait 3", "tap HomeBtn", "wait 3", "tap ShopBtn", "wait 2", "show" };
		run.Start();
		string o = run.Play(Play(Start, "tap OwnerBtn", "wait 3", Tip(3), "tap AllBtn", "wait 3", Tip(2), "tap OwnerBtn", "wait 3", "tap FriendBtn", "wait 3", Tip(2),
			"tap HomeBtn", "wait 3", "tap PlayPet", "wait 3", Tip(5), "tap HomeBtn", "wait 3", "tap AdventureSelectBtn", "wait 3", Tip(2),
			"tap HomeBtn", "wait 3", "tap ShopBtn", "wait 2", Tip(2), "show"));
		foreach (int scene in new[] { define.SCENE_OWNER_MAIN, define.SCENE_ANIMAL, define.SCENE_FRIEND, define.SCENE_PET_DETAIL, define.SCENE_ADVENTURE_SELECT, define.SCENE_SHOP })
			InOrder(o, Texts(ReadXml.ReadTipsData(scene)).Where(t => !new[] { "Battle", "Growth", "Evolution", "Achievement" }.Contains(t)));
		// the pet detail tip opens the page it tells of
		string[] shows = Shows(o);
		Assert.Contains("BattleLayer", shows.First(s => s.Contains("バトルのサイコロもここでセットしよう")));
		Assert.Contains("AchievementLayer", shows.First(s => s.Contains("実績をそろえて、ペットをきたえよう")));
		Assert.DoesNotContain("TipsText", shows[^1]);
		// Every screen's tip is saved as seen.
		Assert.All(run.Saved().tips_data.Values, Assert.True);
		run.Start();
		o = run.Play(Start.Concat(visits).ToArray());
		Assert.Contains("Analytics view Scene_Shop", o);
		Assert.DoesNotContain("TipsText", o);
	}
}
