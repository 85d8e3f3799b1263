using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the player as a user would: a process fed typed commands, its output read back.
public sealed class PlayerRun : IDisposable {
	/// <summary>
	/// Each run gets its own directory under the temp path, so parallel or leftover runs never
	/// share a save; Dispose deletes it with everything in it.
	/// </summary>
	public readonly string Data = Path.Combine(Path.GetTempPath(), "game-" + Guid.NewGuid().ToString("N"));
	/// <summary>
	/// Picked once per run: the player, an in-process server and PlayHere all use this one port
	/// through Url.
	/// </summary>
	public readonly int Port = FreePort();
	readonly StringBuilder output = new StringBuilder();
	Process process;

	public string Url { get { return "http://127.0.0.1:" + Port + "/"; } }
	/// <summary>
	/// The output handler runs on another thread, so reads and writes of the buffer share this
	/// lock.
	/// </summary>
	public string Output { get { lock (output) return output.ToString(); } }

	public void Start(params string[] options) {
		// Cleared on every start, so each Play returns only what this start of the player printed.
		lock (output) output.Clear();
		ProcessStartInfo psi = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false };
		// ArgumentList passes each item as one argument, so a temp path with spaces stays whole.
		foreach (string a in new[] { Path.Combine(AppContext.BaseDirectory, "Player.dll"), "--data", Data, "--port", Port.ToString() }) psi.ArgumentList.Add(a);
		foreach (string a in options) psi.ArgumentList.Add(a);
		process = Process.Start(psi);
		// A null line marks the end of the stream. The handler is attached before
		// BeginOutputReadLine, so no line is read before it exists.
		process.OutputDataReceived += (s, e) => { if (e.Data != null) lock (output) output.AppendLine(e.Data); };
		process.BeginOutputReadLine();
	}

	public void Send(params string[] commands) {
		foreach (string c in commands) process.StandardInput.WriteLine(c);
		// Without the flush, commands could sit in the pipe buffer and the player would wait for
		// them.
		process.StandardInput.Flush();
	}

	// Sends the commands, then quits and returns all that the player printed.
	public string Play(params string[] commands) {
		Send(commands);
		Send("quit");
		process.WaitForExit(60000);
		// The untimed overload also waits until the asynchronous output reading ends, so Output
		// holds the player's last lines.
		process.WaitForExit();
		return Output;
	}

	public void WaitFor(string text) {
		// Polls for at most 600 × 100 ms = 60 s; the assert then fails with the whole output if
		// the text never came.
		for (int i = 0; i < 600 && !Output.Contains(text); i++) Thread.Sleep(100);
		Assert.Contains(text, Output);
	}

	// A first start through the sign-up: the welcome texts, the name, and the texts after it; then the pet home.
	public static readonly string[] SignUp = { "wait 4", "tap Top", "wait 6", "tap SignUpBefore", "tap SignUpBefore", "tap SignUpBefore", "wait 2",
		"type NameText たろう", "tap SignUp OnOKClick", "tap Confirmation OnOKClick", "wait 1", "tap SignUpAfter", "tap SignUpAfter", "wait 4" };

	// Changes the saved game through the game's own data and model, as play would have changed it.
	public void EditSave(Action<CommonModel, GameData> edit) {
		// Points the in-process prefs at this run's save, the same file under Data.
		PlayerPrefs.FilePath = Path.Combine(Data, "PlayerPrefs.json");
		GameObject manager = new GameObject(define.MANAGER_OBJECT_NAME);
		GameData data = manager.AddComponent<GameData>();
		edit(manager.AddComponent<CommonModel>(), data);
		data.Save();
		// Destroy takes effect on the next frame. Host.Frame runs it, so no manager object is left
		// for a later EditSave or PlayHere.
		UnityEngine.Object.Destroy(manager);
		Host.Frame();
	}

	// A signed-up player whose tutorial is cleared (the guided tutorial is not played here), changed by edit.
	public void SignedUp(Action<CommonModel, GameData> edit = null) {
		Start();
		Play(SignUp);
		// The edit runs after the flag is set, so it can still change anything, that flag
		// included.
		EditSave((model, data) => { data.tutorial_clear_flg = true; edit?.Invoke(model, data); });
	}

	// The saved game, read back through the game's own GameData.
	public GameData Saved() {
		GameData data = null;
		EditSave((model, d) => data = d);
		return data;
	}

	// A signed-up player (tutorial cleared, changed by edit) on a server in this process that a test can read and seed;
	// its master data as shipped, but for the file named file, which holds xml.
	public GameServer SignedUpOnServer(string file = null, string xml = null, Action<CommonModel, GameData> edit = null) {
		string dir = Path.Combine(Data, "Xml");
		Directory.CreateDirectory(dir);
		// Call this at most once per run: File.Copy does not overwrite, and the copies already
		// exist after the first call.
		foreach (string f in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Xml"))) File.Copy(f, Path.Combine(dir, Path.GetFileName(f)));
		if (file != null) File.WriteAllText(Path.Combine(dir, file), xml);
		GameServer server = new GameServer(Url, Path.Combine(Data, "server.json"), dir);
		// The server is started before the player, so it is already listening at Url.
		server.Start();
		Start("--no-server");
		Play(SignUp);
		EditSave((model, data) => { data.tutorial_clear_flg = true; edit?.Invoke(model, data); });
		return server;
	}

	// Plays in this process, for what only a test's own call may set (a paid purchase): wait S, tap NAME, tap NAME METHOD.
	// The game, its scenes and its save are this run's; at the end every object of the game is destroyed, and its data returned.
	public GameData PlayHere(params string[] commands) {
		PlayerPrefs.FilePath = Path.Combine(Data, "PlayerPrefs.json");
		Environment.SetEnvironmentVariable("GAME_SERVER_URL", Url);
		Host.SceneBuilder = Scenes.Build;
		Host.PrefabBuilder = Scenes.BuildPrefab;
		Host.LoadScene("Logo");
		// Commands are split on single spaces, so an object name with a space cannot be tapped
		// here.
		foreach (string[] w in commands.Select(c => c.Split(' '))) {
			// Invariant culture, so "2.2" parses the same whatever the machine's locale.
			if (w[0] == "wait") { Host.Run(float.Parse(w[1], CultureInfo.InvariantCulture)); continue; }
			GameObject go = GameObject.Find(w[1]);
			// With no method named, a tap is OnDown, then OnUp, then OnClick, each sent to the
			// same object.
			foreach (string method in w.Length > 2 ? new[] { w[2] } : new[] { "OnDown", "OnUp", "OnClick" }) Host.Send(go, method);
			Host.Frame();
		}
		// Read before the roots are destroyed below.
		GameData data = GameObject.Find(define.MANAGER_OBJECT_NAME).GetComponent<GameData>();
		// Every root goes, so the next test in this process starts with no scene objects.
		foreach (GameObject root in Host.Roots) UnityEngine.Object.Destroy(root);
		Host.Frame();
		return data;
	}

	static int FreePort() {
		// Port 0 lets the system choose a free loopback port. It is released at once so the player
		// can bind it.
		TcpListener l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}

	public void Dispose() {
		// Kill only a player still running; one that exited after quit is left alone.
		if (process != null && !process.HasExited) process.Kill();
		if (Directory.Exists(Data)) Directory.Delete(Data, true);
	}
}
