/*
 * Starts the player and checks the scene order Logo, Top, Loading with its sounds and movie, and
 * that Top ignores touches while it animates.
 */
using Xunit;

// Issue: start the game, Logo -> Top -> Loading, through the player's scene table.
public class StartTests {
	/// <summary>
	/// Each search starts after the previous match, so lines must appear in the given order without
	/// overlapping; a failure prints the whole output.
	/// </summary>
	static void InOrder(string output, params string[] lines) {
		int at = 0;
		foreach (string line in lines) {
			int i = output.IndexOf(line, at);
			Assert.True(i >= 0, "missing, or out of order: " + line + "\n" + output);
			at = i + line.Length;
		}
	}

	[Fact]
	public void LogoThenTopThenPlayOpensLoading() {
		using PlayerRun run = new PlayerRun();
		run.Start();
		string o = run.Play("wait 4", "tap Top", "wait 2");
		InOrder(o, "[scene] Logo", "PlayOneShot se_logo", "[scene] Top", "Play bgm_main", "> tap Top",
			"PlayOneShot se_start", "Handheld.PlayFullScreenMovie OP.mp4", "[scene] Loading");
	}

	[Fact]
	public void TopTakesNoTouchUntilItsAnimationEnds() {
		using PlayerRun run = new PlayerRun();
		run.Start();
		// 2.2 seconds is before Top's animation ends, unlike the 4-second wait used elsewhere.
		string o = run.Play("wait 2.2", "tap Top", "wait 0.5");
		Assert.Contains("[scene] Top", o);
		Assert.Contains("Top does not take touches now", o);
		Assert.DoesNotContain("se_start", o);
	}
}
