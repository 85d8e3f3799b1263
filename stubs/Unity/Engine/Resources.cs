// Stand-in for Unity's assets and storage: Resources (XML text assets from Resources/, blank placeholders for
// prefabs, art and sound), TextAsset, PlayerPrefs (persisted to a file) and WWW (real HTTP through HttpClient).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine {
	public class TextAsset : Object {
		public string text { get; internal set; }
	}

	public static class Resources {
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static Object Load(string path) {
			if (loaded.TryGetValue(path, out Object o)) return o;
			string name = path.Substring(path.LastIndexOf('/') + 1);
			if (path.StartsWith("Xml/")) {
				string file = new[] { ".xml", ".txt" }.Select(e => Path.Combine(Host.ResourcesPath, path + e)).FirstOrDefault(File.Exists);
				if (file == null) return null;
				o = new TextAsset { name = name, text = File.ReadAllText(file) };
			}
			else if (path.StartsWith("SE/") || path.StartsWith("BGM/")) o = new AudioClip { name = name };
			else { o = GameObject.Placeholder(name, false); Host.PrefabBuilder(path, (GameObject)o); }
			return loaded[path] = o;
		}
		/// <summary>
		/// UnloadUnusedAssets does nothing here and hands back an operation that is already done,
		/// whereas Unity frees unreferenced assets in the background.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }
	}

	public static class PlayerPrefs {
		static Dictionary<string, string> values;
		static string file;

		// Where the saved values live; set by the host before the game starts.
		public static string FilePath {
			get { return file; }
			set { file = value; values = File.Exists(value) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(value)) : new Dictionary<string, string>(); }
		}
		static Dictionary<string, string> Values { get { if (values == null) FilePath = Path.Combine(Directory.GetCurrentDirectory(), "PlayerPrefs.json"); return values; } }

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static string GetString(string key) { return Values.TryGetValue(key, out string v) ? v : ""; }
		/// <summary>
		/// SetString rewrites the whole JSON file on every call, whereas Unity keeps changes in
		/// memory until PlayerPrefs.Save or quit.
		/// </summary>
		public static void SetString(string key, string value) {
			Values[key] = value;
			File.WriteAllText(file, JsonSerializer.Serialize(values));
		}
	}

	public class WWWForm {
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
	}

	// The host waits for the pending requests before each frame, so a request takes one frame whatever the network does.
	public class WWW {
		static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		static readonly List<Task> pending = new List<Task>();
		readonly Task<string> task;
		public string error { get; private set; }
		public string text { get { return task.IsCompletedSuccessfully ? task.Result : ""; } }
		public bool isDone { get { return task.IsCompleted; } }

		public WWW(string url, WWWForm form) {
			task = Send(url, form);
			lock (pending) pending.Add(task);
		}
		async Task<string> Send(string url, WWWForm form) {
			try {
				HttpResponseMessage r = await http.PostAsync(url, new FormUrlEncodedContent(form.fields)).ConfigureAwait(false);
				if (!r.IsSuccessStatusCode) error = ((int)r.StatusCode).ToString();
				return await r.Content.ReadAsStringAsync().ConfigureAwait(false);
			}
			catch (Exception e) { error = e.Message; throw; }
		}
		internal static void WaitPending() {
			Task[] all;
			lock (pending) { all = pending.ToArray(); pending.Clear(); }
			try { Task.WaitAll(all); } catch (AggregateException) { }
		}
	}
}
