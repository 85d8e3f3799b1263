/*
 * Runs the game player from scripted commands (waits, taps, holds, typed text and `show` dumps)
 * and checks its printed output, its saved game or the server state afterwards. Every script
 * begins with the Start prefix, and Friend adds the walk from the owner home into the friend
 * layer. The friend tests use TwoPlayers, where two player runs share one server state, so a
 * request sent by one player can be answered by the other. Between runs a test edits that shared
 * GameServer.User state directly. Output is cut at the echoed "> show" or "> tap" lines, so each
 * assert reads only the part of the run before or after a given step.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Issue: Animals and friends, played from the player as a user would (friends: two players with their own data on one server).
public class AnimalFriendTests {
	/// <summary>
	/// Shared prefix of every script here: a tap on Top between waits of 4 and 6.
	/// </summary>
	static readonly string[] Start = { "wait 4", "tap Top", "wait 6" };

	/// <summary>
	/// Only prepends Start, so callers pass just the steps that follow it.
	/// </summary>
	static string[] Then(params string[] commands) { return Start.Concat(commands).ToArray(); }

	// The owner home's friend button, then the commands in the Friend layer.
	static string[] Friend(params string[] commands) { return Then("tap OwnerBtn", "wait 3", "tap FriendBtn", "wait 3").Concat(commands).ToArray(); }


	// Two players on one server: A's port and B's port are two doors of the same server state.
	sealed class TwoPlayers : System.IDisposable {
		/// <summary>
		/// Each run has its own Url and Data directory, so each player keeps its own saved game and
		/// its own server port.
		/// </summary>
		public readonly PlayerRun A = new PlayerRun(), B = new PlayerRun();
		public readonly GameServer Server;
		/// <summary>
		/// Second listener on B's port. The constructor assigns Server.state to it, so both ports
		/// read and write the same users, friends and requests.
		/// </summary>
		readonly GameServer door;
		/// <summary>
		/// Set from Server.state.users at sign-up, so they are the live server records: tests
		/// change friend_max or requests through them, and later asserts read the server's results
		/// from them.
		/// </summary>
		public GameServer.User UserA, UserB;

		public TwoPlayers() {
			// Both listeners are created and started before either sign-up, so each sign-up finds
			// its server already up.
			Server = new GameServer(A.Url, Path.Combine(A.Data, "server.json"));
			door = new GameServer(B.Url, Path.Combine(B.Data, "server.json")) { state = Server.state };
			Server.Start();
			door.Start();
			UserA = SignUp(A, "たろう");
			UserB = SignUp(B, "はなこ");
		}

		/// <summary>
		/// Plays the stock sign-up script with the name in its commands swapped, marks the tutorial
		/// cleared in the save, and returns the one server user whose id matches the user_id the
		/// save received. Single throws if there is no match or more than one.
		/// </summary>
		GameServer.User SignUp(PlayerRun run, string name) {
			run.Start("--no-server");
			run.Play(PlayerRun.SignUp.Select(c => c.Replace("たろう", name)).ToArray());
			run.EditSave((model, data) => data.tutorial_clear_flg = true);
			return Server.state.users.Single(u => u.id == run.Saved().user_id);
		}

		/// <summary>
		/// Starts the run again before each script, so every call begins a fresh start that reads
		/// that player's current save.
		/// </summary>
		public string Play(PlayerRun run, params string[] commands) {
			run.Start("--no-server");
			return run.Play(commands);
		}

		public void Dispose() { door.Dispose(); Server.Dispose(); A.Dispose(); B.Dispose(); }
	}

	[Fact]
	public void AnimalsSetTheSlotsAndThePlayAnimalWhoseSkillTheOwnerTakesAndALongPressShowsTheDetail() {
		using PlayerRun run = new PlayerRun();
		// Before the start, gives the save a second animal under key 2, so the slots have two
		// animals to choose from.
		run.SignedUp((model, data) => data.all_animal_data[2] = define.ITEM_KIND_ANIMAL + 2);
		run.Start();
		// slot 1 (the play animal's) gets the owl, slot 2 the sheep
		string o = run.Play(Then("tap OwnerBtn", "wait 3", "tap AllBtn", "wait 3", "show", "tap AnimalIcon/2", "tap FavoriteAnimalObject/Icon_2", "tap AnimalIcon/1",
			"hold FavoriteAnimalObject/Icon_1 1", "show", "tap DetailPopUp(Clone) OnOKClick", "tap OwnerBtn", "wait 3", "show"));
		Assert.Contains("HasAnimal \"2\"", o);
		Assert.Contains("MaxAnimal \"/2\"", o);
		Assert.Contains("Name \"フクロウ\"", o);
		Assert.Contains("Discription \"よく見える", o);
		// Output after the last show, which comes after the return to the owner home.
		string owner = o.Substring(o.LastIndexOf("> show"));
		Assert.Contains("Animal \"フクロウ\"", owner);
		Assert.Contains("Skill \"みとおし\"", owner);
		run.EditSave((model, data) => {
			// EditSave is used here only to read the save: slot 1 holds animal 2 and slot 2 holds
			// animal 1, and the owner kind the adventure reads is the new animal's.
			Assert.Equal(new[] { 2, 1 }, new[] { data.favorite_animal[1], data.favorite_animal[2] });
			// the owner skill that the adventure reads
			Assert.Equal(define.ITEM_KIND_ANIMAL + 2, model.GetPlayOwnerKind());
		});
	}

	[Fact]
	public void AnAnimalHeldLongShowsItsDetailAndItsReleaseTakesNoSlot() {
		using PlayerRun run = new PlayerRun();
		run.SignedUp((model, data) => data.all_animal_data[2] = define.ITEM_KIND_ANIMAL + 2);
		run.Start();
		// as a touch screen sends a long press: down, the hold, up and the click of the release
		string o = run.Play(Then("tap OwnerBtn", "wait 3", "tap AllBtn", "wait 3", "tap AnimalIcon/2 OnDown", "wait 1", "tap AnimalIcon/2 OnUp", "tap AnimalIcon/2 OnClick", "show"));
		Assert.Contains("Name \"フクロウ\"", o);
		// The slots keep their start values (animal 1 in slot 1, slot 2 empty), so the click that
		// ends the long press assigned nothing.
		Assert.Equal(new[] { 1, 0 }, new[] { run.Saved().favorite_animal[1], run.Saved().favorite_animal[2] });
	}

	[Fact]
	public void AFriendSearchTheServerDidNotAnswerCanBeMadeAgain() {
		using PlayerRun run = new PlayerRun();
		// No using here: the test disposes this server itself, part way through the run, to make
		// the search fail.
		GameServer server = run.SignedUpOnServer();
		run.Start("--no-server");
		run.Send(Friend("tap TabLayer OnFriendSeachClick", "type TextBtn 9001", "show"));
		// The server is stopped only after the show has printed the typed id, so the search field
		// is filled before the failing tap.
		run.WaitFor("TextBtn \"9001\"");
		server.Dispose();
		run.Send("tap SearchBtn", "wait 2", "show");
		run.WaitFor("ErrorPopUp(Clone)");
		using GameServer again = new GameServer(run.Url, Path.Combine(run.Data, "server.json"));
		again.Start();
		string o = run.Play("tap SearchBtn", "wait 2", "show");
		Assert.Contains("UserName \"ゆうた\"", o.Substring(o.LastIndexOf("> show")));
	}

	[Fact]
	public void FriendsSearchAnIdSendARequestTheOtherAcceptsListsAndRemovesIt() {
		using TwoPlayers p = new TwoPlayers();
		string o = p.Play(p.B, Friend("tap TabLayer OnFriendSeachClick", "type TextBtn abc", "tap SearchBtn", "wait 2", "type TextBtn 99", "tap SearchBtn", "wait 2", "show",
			"type TextBtn " + p.UserA.id, "tap SearchBtn", "wait 2", "tap FriendSeachList(Clone)", "wait 2", "show"));
		// a non-number and an unknown id list no one
		string none = o.Substring(0, o.LastIndexOf("> type TextBtn"));
		// none is the output before the last typed id, which covers the non-number search and the
		// search for 99.
		Assert.DoesNotContain("FriendSeachList(Clone)", none);
		Assert.DoesNotContain("ServerErrorPopUp", none);
		Assert.Contains("UserName \"たろう\"", o);
		Assert.Contains("Text \"フレンド申請が完了しました\"", o);
		o = p.Play(p.A, Friend("tap TabLayer OnFriedRequestListClick", "wait 2", "tap FriendRequestList(Clone) OnOKClick", "wait 2", "show", "tap OKPopUp(Clone)",
			"tap TabLayer OnFriendListClick", "wait 2", "show", "tap Friend OnEditBtnClick", "tap FriendList(Clone)", "tap Nobtn",
			"tap TabLayer OnFriendSeachClick", "type TextBtn " + p.UserB.id, "tap SearchBtn", "wait 2", "show",
			"tap TabLayer OnFriendListClick", "wait 2", "tap Friend OnEditBtnClick", "tap FriendList(Clone)", "tap Yesbtn", "wait 2", "show"));
		Assert.Contains("Text \"フレンド登録完了！\"", o);
		// a release answered no keeps the friend: the search finds one already a friend
		string kept = o.Substring(o.IndexOf("> tap Nobtn"));
		// kept runs from the No answer to the next tab change, which covers the search for B made
		// while B was still a friend.
		kept = kept.Substring(0, kept.IndexOf("> tap TabLayer OnFriendListClick"));
		Assert.Contains("FriendText", kept);
		Assert.DoesNotContain("FriendReqBtn", kept);
		Assert.Contains("UserName \"はなこ\"", o);
		Assert.Contains("FriendCount \"1人\"", o);
		string removed = o.Substring(o.LastIndexOf("> show"));
		Assert.Contains("Text \"ともだちを解除しました\"", removed);
		Assert.Contains("FriendCount \"0人\"", removed);
		// After the release, neither side has a friend left and A has no pending request.
		Assert.Empty(p.UserA.friends.Concat(p.UserB.friends).Concat(p.UserA.requests));
	}

	[Fact]
	public void TheFriendMaximumHoldsOnBothSidesWithTheListFullMessages() {
		using TwoPlayers p = new TwoPlayers();
		// A's list (at most 1) holds じろう; さぶろう waits for A's answer, and A's old request waits for B's
		GameServer.User jiro = new GameServer.User { id = p.Server.state.next_id++, name = "じろう" }, saburo = new GameServer.User { id = p.Server.state.next_id++, name = "さぶろう" };
		p.Server.state.users.AddRange(new[] { jiro, saburo });
		p.UserA.friend_max = 1;
		p.UserA.friends.Add(jiro.id);
		jiro.friends.Add(p.UserA.id);
		p.UserA.requests.Add(saburo.id);
		p.UserB.requests.Add(p.UserA.id);
		// B accepts A's old request while A's list is already full, then rejects it, then sends A
		// a new request, which is refused for the same reason.
		string o = p.Play(p.B, Friend("tap TabLayer OnFriedRequestListClick", "wait 2", "tap FriendRequestList(Clone) OnOKClick", "wait 2", "show", "tap OKPopUp(Clone)",
			"tap FriendRequestList(Clone) OnNGClick", "wait 2", "show", "tap OKPopUp(Clone)",
			"tap TabLayer OnFriendSeachClick", "type TextBtn " + p.UserA.id, "tap SearchBtn", "wait 2", "tap FriendSeachList(Clone)", "wait 2", "show"));
		Assert.Contains("Text \"友達のフレンドがいっぱいでした\"", o);
		Assert.Contains("Text \"フレンド申請を拒否しました\"", o);
		Assert.Contains("Text \"相手のフレンドがいっぱいです\"", o);
		// A tries to accept the pending request while its own list is full, then sends a request
		// to B, which is refused for the same reason.
		o = p.Play(p.A, Friend("tap TabLayer OnFriedRequestListClick", "wait 2", "tap FriendRequestList(Clone) OnOKClick", "wait 2", "show", "tap OKPopUp(Clone)",
			"tap TabLayer OnFriendSeachClick", "type TextBtn " + p.UserB.id, "tap SearchBtn", "wait 2", "tap FriendSeachList(Clone)", "wait 2", "show"));
		Assert.Contains("Text \"フレンドがいっぱいです\"", o);
		Assert.Contains("Text \"あなたのフレンドがいっぱいです\"", o);
		Assert.Equal(new[] { jiro.id }, p.UserA.friends);
		// Only the first friend remains on A's side, and B ends with no friend and no pending
		// request.
		Assert.Empty(p.UserB.friends.Concat(p.UserB.requests));
	}
}
