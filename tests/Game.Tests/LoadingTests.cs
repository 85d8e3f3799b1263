/*
 * Start-up tests: each one runs the player with its own data directory and checks the log lines
 * for account creation, loading and Mypage, and the PlayerPrefs.json that is left behind. Some
 * tests bring up their own GameServer with --no-server. The server-down test starts that server
 * only after the error pop-up appears, so the retry is what reaches it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Text.Json;
using Xunit;

// Issue: Loading meets the server and the saved game.
public class LoadingTests {
	static readonly string[] Start = { "wait 4", "tap Top", "wait 4" };

	/// <summary>
	/// Raw text of the saved prefs file, for plain substring and length checks.
	/// </summary>
	static string Prefs(PlayerRun run) { return File.ReadAllText(Path.Combine(run.Data, "PlayerPrefs.json")); }

	[Fact]
	public void FirstStartCreatesTheAccountAndSavesTheFirstPlay() {
		using PlayerRun run = new PlayerRun();
		run.Start();
		string o = run.Play(Start);
		Assert.Contains("CreateAccount: OK", o);
		Assert.Contains("load success", o);
		Assert.Contains("First!!", o);
		Assert.Contains("[scene] Mypage", o);
		Assert.Contains("login_hash", Prefs(run));
		Assert.Contains("PetData", Prefs(run));
	}

	[Fact]
	public void SecondStartLoadsTheSaveAndUpdatesTheUserFromTheServer() {
		using PlayerRun run = new PlayerRun();
		run.Start();
		run.Play(Start);
		string saved = Prefs(run);
		run.Start();
		string o = run.Play(Start);
		Assert.Contains("load success", o);
		Assert.DoesNotContain("First!!", o);
		Assert.DoesNotContain("CreateAccount", o);
		// The second start writes a save of the same length as the first.
		Assert.Equal(saved.Length, Prefs(run).Length);
	}

	[Fact]
	public void SecondStartWithAUserIdTakesTheUserDataFromTheServer() {
		using PlayerRun run = new PlayerRun();
		using GameServer server = new GameServer(run.Url, Path.Combine(run.Data, "server.json"));
		server.Start();
		run.Start("--no-server");
		run.Play(Start);
		// as the sign-up would: the account gets user id 7, and the saved game keeps it
		server.state.users[0].id = 7;
		server.state.users[0].food_max = 130;
		string file = Path.Combine(run.Data, "PlayerPrefs.json");
		Dictionary<string, string> prefs = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file));
		string param = Encoding.UTF8.GetString(Convert.FromBase64String(prefs["Parameter"]));
		// Parameter holds Base64 of JSON text. It is decoded, user_id 0 is replaced with 7 and the
		// result is encoded again. The Replace matches only the exact text "user_id":0 with no
		// space.
		prefs["Parameter"] = Convert.ToBase64String(Encoding.UTF8.GetBytes(param.Replace("\"user_id\":0", "\"user_id\":7")));
		File.WriteAllText(file, JsonSerializer.Serialize(prefs));
		run.Start("--no-server");
		string o = run.Play(Start);
		// 130 appears only if the second start fetched user 7 from the server.
		Assert.Contains("str_food_max130", o);
		Assert.Contains("load success", o);
	}

	[Fact]
	public void ServerDownShowsTheErrorPopUpAndRetrySucceedsOnceItIsUp() {
		using PlayerRun run = new PlayerRun();
		run.Start("--no-server");
		run.Send("wait 4", "tap Top", "wait 21", "show");
		run.WaitFor("ServerErrorPopUp(Clone)");
		Assert.DoesNotContain("load success", run.Output);
		// The server starts only after the error pop-up is shown, so the tap on the pop-up is the
		// retry that reaches it.
		using (GameServer server = new GameServer(run.Url, Path.Combine(run.Data, "server.json"))) {
			server.Start();
			string o = run.Play("tap ServerErrorPopUp(Clone)", "wait 2");
			Assert.Contains("load success", o);
			Assert.Contains("[scene] Mypage", o);
		}
	}
}
