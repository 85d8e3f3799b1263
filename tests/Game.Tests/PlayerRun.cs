using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the player as a user would: a process fed typed commands, its output read back.
public sealed class PlayerRun : IDisposable {
	public readonly string Data = Path.Combine(Path.GetTempPath(), "game-" + Guid.NewGuid().ToString("N"));
	public readonly int Port = FreePort();
	readonly StringBuilder output = new StringBuilder();
	Process process;

	public string Url { get { return "http://127.0.0.1:" + Port + "/"; } }
	public string Output { get { lock (output) return output.ToString(); } }

	public void Start(params string[] options) {
		lock (output) output.Clear();
		ProcessStartInfo psi = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false };
		foreach (string a in new[] { Path.Combine(AppContext.BaseDirectory, "Player.dll"), "--data", Data, "--port", Port.ToString() }) psi.ArgumentList.Add(a);
		foreach (string a in options) psi.ArgumentList.Add(a);
		process = Process.Start(psi);
		process.OutputDataReceived += (s, e) => { if (e.Data != null) lock (output) output.AppendLine(e.Data); };
		process.BeginOutputReadLine();
	}

	public void Send(params string[] commands) {
		foreach (string c in commands) process.StandardInput.WriteLine(c);
		process.StandardInput.Flush();
	}

	// Sends the commands, then quits and returns all that the player printed.
	public string Play(params string[] commands) {
		Send(commands);
		Send("quit");
		process.WaitForExit(60000);
		process.WaitForExit();
		return Output;
	}

	public void WaitFor(string text) {
		for (int i = 0; i < 600 && !Output.Contains(text); i++) Thread.Sleep(100);
		Assert.Contains(text, Output);
	}

	static int FreePort() {
		TcpListener l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}

	public void Dispose() {
		if (process != null && !process.HasExited) process.Kill();
		if (Directory.Exists(Data)) Directory.Delete(Data, true);
	}
}
