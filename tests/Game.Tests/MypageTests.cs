/*
 * Mypage tests: sign-up, the pet and owner homes, food recovery, info with presents, settings, the
 * user and link pages, help, the farm, the castle books and the credits. Each test prepares a
 * state through SignedUp or EditSave on the save, or by changing a GameServer's state, then starts
 * the player and runs a script behind the Start prefix. Asserts read the output, often only the
 * slice after the last "> show" or before a given tap, and then the saved GameData or the server's
 * user record. Tests that restart the player check that what was saved carries into the next
 * start.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Issue: the Mypage hub, played from the player as a user would.
public class MypageTests {
	/// <summary>
	/// Same prefix as the other suites: a tap on Top between waits of 4 and 6.
	/// </summary>
	static readonly string[] Start = { "wait 4", "tap Top", "wait 6" };

	static string[] Then(params string[] commands) { return Start.Concat(commands).ToArray(); }


	[Fact]
	public void SignUpRefusesABadNameThenSavesTheUserAndOpensThePetHome() {
		using PlayerRun run = new PlayerRun();
		using GameServer server = new GameServer(run.Url, Path.Combine(run.Data, "server.json"));
		server.Start();
		run.Start("--no-server");
		// The name is first typed as a single space and then as a name that is too long. Each is
		// refused with a message. Only the third name, together with the sex and eye choices,
		// reaches the confirmation and the server.
		string o = run.Play("wait 4", "tap Top", "wait 6", "show", "tap SignUpBefore", "tap SignUpBefore", "tap SignUpBefore", "wait 2",
			"type NameText  ", "tap SignUp OnOKClick", "type NameText やまだたろうです", "tap SignUp OnOKClick", "show",
			"type NameText はなこ", "tap SignUp OnWomanClick", "tap SignUp OnEye3Click", "tap SignUp OnOKClick", "tap Confirmation OnOKClick",
			"wait 1", "tap SignUpAfter", "tap SignUpAfter", "wait 4", "show");
		Assert.Contains("Text \"ようこそ、ペットの国へ！\"", o);
		Assert.Contains("なまえを入力して下さい。", o);
		Assert.Contains("なまえは7文字以内で入力下さい。", o);
		Assert.Contains("BlackBord", o.Substring(o.LastIndexOf("> show")));
		// Single also proves that the refused names created no server user.
		GameServer.User user = server.state.users.Single();
		// The server record keeps sex as a string, so the expected value is the constant plus an
		// empty string.
		Assert.Equal(new object[] { 1, "はなこ", define.OWNER_SEX_WOMAN + "" }, new object[] { user.id, user.name, user.sex });
		GameData saved = run.Saved();
		// The eye value 3 comes from the OnEye3Click tap.
		Assert.Equal(new object[] { 1, "はなこ", define.OWNER_SEX_WOMAN, 3 }, new object[] { saved.user_id, saved.player_name, saved.owner_sex, saved.owner_eye });
		run.Start("--no-server");
		o = run.Play(Start);
		// On the second start there is no OP.mp4 in the log; the start goes straight to Mypage.
		Assert.DoesNotContain("OP.mp4", o);
		Assert.Contains("[scene] Mypage", o);
	}

	[Fact]
	public void PetHomeShowsThePlayPetAndManaAndAFavouriteIconMakesItThePlayPet() {
		using PlayerRun run = new PlayerRun();
		// The newly added pet has the largest key, and favourite slot 2 is set to it.
		run.SignedUp((model, data) => { model.AddGettingPetData(2); data.favorite_pet[2] = data.all_pet_data.Keys.Max(); });
		run.Start();
		string o = run.Play(Then("show", "tap FavoritePet/Icon_2", "show"));
		string before = o.Substring(0, o.IndexOf("> tap FavoritePet"));
		Assert.Contains("Name \"ワンニャ\"", before);
		Assert.Contains("ManaText \"10\"", before);
		Assert.Contains("Name \"ルニャン\"", o.Substring(o.LastIndexOf("> show")));
		// The play pet saved after the tap is of kind 2, the pet placed in slot 2.
		Assert.Equal(2, run.Saved().all_pet_data[run.Saved().play_pet_id].kind);
	}

	[Fact]
	public void OwnerHomeChangesThePlayAnimalAndShowsAPendingFriendRequest() {
		using PlayerRun run = new PlayerRun();
		using GameServer server = run.SignedUpOnServer(edit: (model, data) => { data.all_animal_data[2] = define.ITEM_KIND_ANIMAL + 2; data.favorite_animal[2] = 2; });
		server.state.users.Add(new GameServer.User { id = 2, name = "じろう" });
		// A pending request from user 2 on the signed-up user is what makes FriendNew show in the
		// owner home.
		server.state.users[0].requests.Add(2);
		run.Start("--no-server");
		string o = run.Play(Then("tap OwnerBtn", "wait 3", "show", "tap FavoriteAnimal/Icon_2", "show"));
		Assert.Contains("FriendNew", o);
		Assert.Contains("Animal \"ヒツジ\"", o);
		Assert.Contains("Animal \"フクロウ\"", o.Substring(o.LastIndexOf("> show")));
		// Slot 2 held animal 2, so tapping it makes animal 2 the play animal.
		Assert.Equal(2, run.Saved().play_animal_id);
	}

	[Fact]
	public void FoodRefillsOneEveryRecoveryTimeFromTheServerTimeUpToTheMaximum() {
		using PlayerRun run = new PlayerRun();
		// Recovery time is set 10.5 intervals in the past. From 50 food that gives 60, and the
		// half interval adds nothing. From 95 food it would give 105, which is capped at 100.
		// Invariant culture keeps the date format independent of the machine's culture.
		string ago = DateTime.Now.AddSeconds(-define.RECORVERY_FOOD_TIME * 10.5).ToString(System.Globalization.CultureInfo.InvariantCulture);
		run.SignedUp((model, data) => { data.Food = 50; data.rocovery_time = ago; });
		run.Start();
		Assert.Contains("Food \"60\"", run.Play(Then("show")));
		run.EditSave((model, data) => { data.Food = 95; data.rocovery_time = ago; });
		run.Start();
		Assert.Contains("Food \"100\"", run.Play(Then("show")));
	}

	[Fact]
	public void InfoShowsTheListAndAPageAndAClaimedPresentAddsManaOnce() {
		using PlayerRun run = new PlayerRun();
		using GameServer server = run.SignedUpOnServer();
		run.Start("--no-server");
		string o = run.Play(Then("show", "tap MenuBtn", "tap Menu/News", "wait 3", "tap InfoTitle(Clone)#1", "wait 1", "show",
			"tap PresentGetBtn OnPresentClick", "wait 2", "show"));
		Assert.Contains("InfoCount \"2\"", o);
		Assert.Contains("Content \"イベントは準備中です\"", o);
		Assert.Contains("マナを5個ゲットしました。", o);
		// the game's mana (10 from the server at the start, plus 5) is what it sends to the server
		Assert.Equal(15, server.state.users[0].mana);
		// After the claim, the page no longer offers the present button.
		Assert.DoesNotContain("PresentGetBtn", o.Substring(o.LastIndexOf("> show")));
	}

	[Fact]
	public void InfoAPresentTheServerRefusesTakesTheLoadingPopUpAway() {
		using PlayerRun run = new PlayerRun();
		using GameServer server = run.SignedUpOnServer();
		run.Start("--no-server");
		run.Send(Then("tap MenuBtn", "tap Menu/News", "wait 3", "tap InfoTitle(Clone)#1", "wait 1", "show"));
		run.WaitFor("PresentGetBtn");
		// With the info list gone from the server, the claim is refused.
		server.state.info.Clear();
		string o = run.Play("tap PresentGetBtn OnPresentClick", "wait 2", "show");
		Assert.DoesNotContain("Loading", o.Substring(o.LastIndexOf("> show")));
		// The refused claim leaves the server's mana at the 10 it started with.
		Assert.Equal(10, server.state.users[0].mana);
	}

	[Fact]
	public void SettingTurnsBgmAndSeOffAndTheSaveKeepsIt() {
		using PlayerRun run = new PlayerRun();
		run.SignedUp();
		run.Start();
		string o = run.Play(Then("tap MenuBtn", "tap Menu/Setting", "tap Setting#2 OnBGMOffClick", "tap Setting#2 OnSEOffClick", "tap Setting#2 OnBackClick"));
		// Only the output after the SE-off click is checked, since clicks before it still play
		// se_btn.
		Assert.DoesNotContain("se_btn", o.Substring(o.IndexOf("OnSEOffClick")));
		run.Start();
		o = run.Play(Then("tap MenuBtn"));
		// After a restart, Mypage plays no BGM and the menu tap no SE, so both settings came back
		// from the save.
		Assert.DoesNotContain("bgm_mypage", o);
		Assert.DoesNotContain("se_btn", o);
		Assert.False(run.Saved().sound_bgm);
	}

	[Fact]
	public void UserShowsNameAndIdAndLinkLogsItsUrl() {
		using PlayerRun run = new PlayerRun();
		run.SignedUp();
		run.Start();
		string o = run.Play(Then("tap MenuBtn", "tap Menu/User", "show", "tap Menu/User/BackBtn", "tap Menu/Link", "tap Link#2 OnTwitter"));
		Assert.Contains("UserName \"たろう\"", o);
		Assert.Contains("UserID \"1\"", o);
		// The link button only writes the URL it opens to the log, so the test checks that log
		// line.
		Assert.Contains("Application.OpenURL http", o);
	}

	[Fact]
	public void HelpShowsTheTitlesAPageAndBack() {
		using PlayerRun run = new PlayerRun();
		run.SignedUp();
		run.Start();
		string o = run.Play(Then("tap MenuBtn", "tap Menu/Help", "wait 3", "show", "tap HelpTitle(Clone)#2", "wait 1", "show", "tap BackBtn"));
		Assert.Contains("Title \"冒険のあそびかた\"", o);
		Assert.Contains("Content \"敵のマスに止まると", o);
		Assert.Contains("se_cancel", o.Substring(o.LastIndexOf("> tap BackBtn")));
	}

	[Fact]
	public void FarmListsAndSortsThePetsSetsAFavouriteAndReleasesOnlyOnYes() {
		using PlayerRun run = new PlayerRun();
		// Pets of kind 2 and 1 are added, and favourite slots 2 and 3 are emptied. Slot 1 keeps
		// the first pet, whose key is 1.
		run.SignedUp((model, data) => { model.AddGettingPetData(2); model.AddGettingPetData(1); data.favorite_pet[2] = data.favorite_pet[3] = 0; });
		run.Start();
		// The detail of pet 2 is released on Yes. The detail of pet 3 is refused on No. Then pet 3
		// is put into slot 2, and slot 1 is held.
		string o = run.Play(Then("tap AllBtn", "wait 3", "hold FavoritePetObject/Icon_4 1", "show", "tap SortBtn", "show", "hold PetIcon/2 1", "show",
			"tap DetailPopUp(Clone) OnReleaseClick", "tap Yesbtn", "show", "hold PetIcon/3 1", "tap DetailPopUp(Clone) OnReleaseClick", "tap Nobtn",
			"tap Icon_2", "tap PetIcon/3", "hold FavoritePetObject/Icon_1 1", "show"));
		Assert.Contains("HasPet \"3\"", o);
		// a long press on an empty favourite slot opens nothing
		Assert.DoesNotContain("DetailPopUp", o.Substring(0, o.IndexOf("> tap SortBtn")));
		Assert.Contains("SortText [kind]", o);
		Assert.Contains("Name \"ルニャン\"", o);
		Assert.Contains("Text \"ルニャンを逃がしました\"", o);
		Assert.Contains("HasPet \"2\"", o.Substring(o.LastIndexOf("> show")));
		Assert.DoesNotContain("ReleaseBtn", o.Substring(o.LastIndexOf("> show")));
		GameData saved = run.Saved();
		// Only key 2 was released. Key 3 survived the No and was put into favourite slot 2.
		Assert.Equal(new[] { 1, 3 }, saved.all_pet_data.Keys.OrderBy(k => k).ToArray());
		Assert.Equal(3, saved.favorite_pet[2]);
	}

	[Fact]
	public void CastleShowsBothBooksAndItsCompletionTextOnce() {
		using PlayerRun run = new PlayerRun();
		run.SignedUp((model, data) => {
			// Every officer and enemy entry is set to 1, so both books are complete before the
			// castle opens.
			foreach (int kind in data.OfficerPetData.Keys.ToArray()) data.OfficerPetData[kind] = 1;
			foreach (int kind in data.CastleEnemyData.Keys.ToArray()) data.CastleEnemyData[kind] = 1;
		});
		run.Start();
		string o = run.Play(Then("tap OwnerBtn", "wait 3", "tap CastleBtn", "wait 3", "show", "tap CompleteAnim(Clone) Onclick", "show", "tap CompleteAnim(Clone) Onclick",
			"tap BookIndexBtn OnEnemyClick", "show", "tap OwnerBtn", "wait 3", "show"));
		Assert.Contains("おめでとう！図鑑がそろったよ", o);
		Assert.Contains("NewsText \"お城に仕えるペットたち\"", o);
		Assert.Contains("CompleteSprite(Clone)", o);
		// a book of one page has no arrow on
		Assert.DoesNotContain("NextArrow", o.Substring(0, o.IndexOf("> tap CompleteAnim")));
		string enemies = o.Substring(o.IndexOf("> tap BookIndexBtn")), home = o.Substring(o.LastIndexOf("> show"));
		Assert.Contains("NewsText \"戦ったモンスターの図鑑\"", enemies);
		Assert.DoesNotContain("CompleteAnim(Clone)", enemies);
		// the owner home's foot button leaves the castle, opened from that home
		Assert.Contains("OwnerMain", home);
		Assert.DoesNotContain("BookIcon", home);
		// complete_flg is saved, and on the next start the castle does not show the completion
		// text again.
		Assert.True(run.Saved().complete_flg);
		run.Start();
		Assert.DoesNotContain("おめでとう", run.Play(Then("tap OwnerBtn", "wait 3", "tap CastleBtn", "wait 3", "show")));
	}

	[Fact]
	public void CreditsShowTheTitlesATitlesTextAndBack() {
		using PlayerRun run = new PlayerRun();
		run.SignedUp();
		run.Start();
		string o = run.Play(Then("tap MenuBtn", "tap Menu/Credit", "wait 3", "show", "tap CreditTitle(Clone)#2", "wait 1", "show", "tap BackBtn", "tap HomeBtn", "wait 3", "show"));
		Assert.Contains("Title \"企画\"", o);
		Assert.Contains("Content \"ワンニャ開発チーム プログラム班\"", o);
		// Back from a credit page plays the cancel SE.
		Assert.Contains("se_cancel", o.Substring(o.LastIndexOf("> tap BackBtn")));
		// the pet home's foot button leaves the credits, opened from that home
		Assert.Contains("PetMain", o.Substring(o.LastIndexOf("> show")));
		Assert.DoesNotContain("CreditParent", o.Substring(o.LastIndexOf("> show")));
	}
}
