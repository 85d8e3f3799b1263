using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using Xunit;

// Issue: Loading meets the server and the saved game.
public class LoadingTests {
	static readonly string[] Start = { "wait 4", "tap Top", "wait 4" };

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
		Assert.Equal(saved.Length, Prefs(run).Length);
	}

	[Fact]
	public void ServerDownShowsTheErrorPopUpAndRetrySucceedsOnceItIsUp() {
		using PlayerRun run = new PlayerRun();
		run.Start("--no-server");
		run.Send("wait 4", "tap Top", "wait 21", "show");
		run.WaitFor("ServerErrorPopUp(Clone)");
		Assert.DoesNotContain("load success", run.Output);
		using (GameServer server = new GameServer(run.Url, Path.Combine(run.Data, "server.json"))) {
			server.Start();
			string o = run.Play("tap ServerErrorPopUp(Clone)", "wait 2");
			Assert.Contains("load success", o);
			Assert.Contains("[scene] Mypage", o);
		}
	}
}
