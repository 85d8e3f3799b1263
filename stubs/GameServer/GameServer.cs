// Stand-in for the game's server: answers the Client's form POSTs (<prefix><CallName>) with JSON, state kept in a JSON file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Threading;

public sealed class GameServer : IDisposable
{
	public class User { public int id, mana = 10, friend_max = 10, food_max = 100, farm_max = 20; public string hash, name = "", sex = "0", pet_kind = "1", pet_gacha = "", food_gacha = ""; public DateTime seen = DateTime.Now; public List<int> friends = new(), requests = new(); }
	public class Info { public int id, present_type, present_count; public string title, text, release_date, present_text; public List<int> claimed = new(); }
	public class State
	{
		public int next_id = 1;
		public List<User> users = new();
		public List<User> others = new() { new User { id = 9001, name = "ゆうた", sex = "0", pet_kind = "2" } };
		public List<Info> info = new() {
			new Info { id = 1, title = "ようこそ", text = "プレゼントを受け取ってね", release_date = "2014/04/01", present_text = "マナ5個", present_type = 1, present_count = 5 },
			new Info { id = 2, title = "お知らせ", text = "イベントは準備中です", release_date = "2014/04/02", present_text = "" } };
		public List<Dictionary<string, string>> mana_shop = new[] { (1, 100), (6, 500), (12, 1000), (30, 2400), (60, 4800), (85, 6800) }
			.Select(p => new Dictionary<string, string> { ["app_product_id"] = "mana_" + p.Item1, ["item_count"] = p.Item1 + "", ["price"] = p.Item2 + "" }).ToList();
		public List<Dictionary<string, string>> events = new() {
			new() { ["map_no"] = "E_1", ["title"] = "さばくのオアシス", ["place_kind"] = "2", ["limit_turn"] = "12", ["need_food"] = "5" } }, purchases = new();
	}

	static readonly JsonSerializerOptions Opt = new() { IncludeFields = true, WriteIndented = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
	readonly HttpListener listener = new();
	readonly string stateFile, xmlDir;
	public State state;

	public GameServer(string prefix, string stateFile, string xmlDir = null)
	{
		listener.Prefixes.Add(prefix);
		this.stateFile = stateFile;
		this.xmlDir = xmlDir ?? Path.Combine(Path.GetDirectoryName(typeof(GameServer).Assembly.Location), "Xml");
		state = File.Exists(stateFile) ? JsonSerializer.Deserialize<State>(File.ReadAllText(stateFile), Opt) : new State();
	}

	public void Start()
	{
		listener.Start();
		new Thread(() => {
			try { while (true) Serve(listener.GetContext()); } catch (Exception) { }
		}) { IsBackground = true }.Start();
	}

	public void Dispose() { listener.Close(); }

	void Serve(HttpListenerContext c)
	{
		var f = new Dictionary<string, string>();
		foreach (var p in new StreamReader(c.Request.InputStream).ReadToEnd().Split('&', StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split('=', 2)))
			f[WebUtility.UrlDecode(p[0])] = p.Length > 1 ? WebUtility.UrlDecode(p[1]) : "";
		var r = new Dictionary<string, object>();
		string call = c.Request.Url.AbsolutePath.Trim('/');
		try { r["status"] = Handle(call, f, r) ? "OK" : "NG"; } catch (Exception) { r.Clear(); r["status"] = "NG"; }
		if (!call.StartsWith("Get")) { Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(stateFile))); File.WriteAllText(stateFile, JsonSerializer.Serialize(state, Opt)); }
		byte[] b = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(r, Opt));
		c.Response.ContentType = "application/json; charset=utf-8";
		c.Response.OutputStream.Write(b, 0, b.Length);
		c.Response.Close();
	}

	User Find(string id) => state.users.Concat(state.others).FirstOrDefault(x => x.id != 0 && x.id + "" == id);

	static string Ago(DateTime t)
	{
		double m = (DateTime.Now - t).TotalMinutes;
		return m < 5 ? "5m" : m < 30 ? "30m" : m < 60 ? "1h" : m < 180 ? "3h" : m < 1440 ? "1d" : m < 4320 ? "3d" : "4d";
	}

	static Dictionary<string, string> Card(User u) => new() { ["id"] = u.id + "", ["name"] = u.name, ["pet_kind"] = u.pet_kind, ["login_time"] = Ago(u.seen) };

	bool Handle(string call, Dictionary<string, string> f, Dictionary<string, object> r)
	{
		if (call.EndsWith("XMLRead"))
		{
			string file = Path.Combine(xmlDir, Path.GetFileName(call == "GetEventMapXMLRead" ? "Map_" + f["map_no"] : call[3..^7].Replace("Evolition", "Evolution")) + ".xml");
			if (!File.Exists(file)) return false;
			r["xml"] = File.ReadAllText(file);
			return true;
		}
		if (call == "CreateAccount")
		{
			var a = new User { hash = Guid.NewGuid().ToString("N") };
			state.users.Add(a);
			r["login_hash"] = a.hash;
			return true;
		}
		if (call == "CreateUser")
		{
			var a = state.users.FirstOrDefault(x => f.ContainsKey("login_hash") && x.hash == f["login_hash"]);
			if (a == null) state.users.Add(a = new User { hash = f.GetValueOrDefault("login_hash") ?? Guid.NewGuid().ToString("N") });
			if (a.id == 0) a.id = state.next_id++;
			a.name = f["name"]; a.sex = f["sex"];
			r["user_id"] = a.id + "";
			return true;
		}
		if (call == "SeachFriendId")
		{
			var s = Find(f["target_id"]);
			if (s != null) foreach (var kv in Card(s)) r[kv.Key] = kv.Value;
			return true;
		}
		var u = Find(f.GetValueOrDefault("user_id"));
		if (u == null) return false;
		u.seen = DateTime.Now;
		var t = f.ContainsKey("target_id") ? Find(f["target_id"]) : null;
		string today = DateTime.Now.ToString("yyyy-MM-dd");
		switch (call)
		{
		case "UpdateUserData":
			r["name"] = u.name; r["mana"] = u.mana + ""; r["friend_max"] = u.friend_max + ""; r["farm_max"] = u.farm_max + ""; r["food_max"] = u.food_max + "";
			r["time"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
			return true;
		case "GetInfoList":
			r["info_list"] = state.info.Select(i => new Dictionary<string, string> { ["id"] = i.id + "", ["title"] = i.title, ["text"] = i.text, ["release_date"] = i.release_date,
				["present_text"] = i.present_text, ["present_type"] = (i.claimed.Contains(u.id) ? 0 : i.present_type) + "", ["present_count"] = i.present_count + "" }).ToList();
			return true;
		case "UpdatePresentGetInfo": state.info.First(i => i.id + "" == f["info_id"]).claimed.Add(u.id); return true;
		case "UpdateMana": u.mana = int.Parse(f["mana"]); r["mana"] = u.mana + ""; return true;
		case "UpdatePlayPetKind": u.pet_kind = f["pet_kind"]; return true;
		case "GetRequestFriendList": r["friend_request_list"] = u.requests.Select(i => Card(Find(i + ""))).ToList(); return true;
		case "GetFriendList": case "GetAdventureSelectFriendList": r["friend_list"] = u.friends.Select(i => Card(Find(i + ""))).ToList(); return true;
		case "GetAdventureSelectUserList": r["friend_list"] = state.users.Concat(state.others).Where(x => x.id != 0 && x != u && !u.friends.Contains(x.id)).Take(5).Select(Card).ToList(); return true;
		case "GetEventMapList": r["event_list"] = state.events; return true;
		case "RequestFriend":
			if (t == null) return false;
			r["recv_user_id"] = t == u || t.requests.Contains(u.id) || u.friends.Contains(t.id) ? "-1" : u.friends.Count >= u.friend_max ? "-2" : t.friends.Count >= t.friend_max ? "-3" : t.id + "";
			if (r["recv_user_id"] as string == t.id + "") t.requests.Add(u.id);
			return true;
		case "SetFriendRequestPermission":
			if (t == null) return false;
			r["result"] = u.friends.Contains(t.id) ? "1" : u.friends.Count >= u.friend_max ? "-1" : t.friends.Count >= t.friend_max ? "-2" : "0";
			if (r["result"] as string == "0") { u.friends.Add(t.id); t.friends.Add(u.id); }
			if (r["result"] as string != "-2" && r["result"] as string != "-1") { u.requests.Remove(t.id); t.requests.Remove(u.id); }
			return true;
		case "SetFriendRequestReject": u.requests.Remove(int.Parse(f["target_id"])); return true;
		case "DeleteFriendList": u.friends.Remove(int.Parse(f["target_id"])); t?.friends.Remove(u.id); return true;
		case "GetFreeGachaExecution": r["result_pet_gacha"] = u.pet_gacha == today ? "-1" : "0"; r["result_food_gacha"] = u.food_gacha == today ? "-1" : "0"; return true;
		case "UpdatePetGachaDate": u.pet_gacha = today; return true;
		case "UpdateFoodGachaDate": u.food_gacha = today; return true;
		case "UpdateFriendMaxCount": r["friend_max"] = (u.friend_max += int.Parse(f["increase"])) + ""; return true;
		case "UpdateFoodMaxCount": r["food_max"] = (u.food_max += int.Parse(f["increase"])) + ""; return true;
		case "UpdateFarmMaxCount": r["farm_max"] = (u.farm_max += int.Parse(f["increase"])) + ""; return true;
		case "GetManaShopList": r["mana_list"] = state.mana_shop; return true;
		case "CreateGooglePurchaseData": case "CreateAppPurchaseData":
			string product = f.GetValueOrDefault("sku") ?? f["product_id"];
			u.mana += int.Parse(state.mana_shop.First(p => p["app_product_id"] == product)["item_count"]);
			state.purchases.Add(new() { ["user_id"] = u.id + "", ["product"] = product, ["order"] = f.GetValueOrDefault("order_id") ?? f.GetValueOrDefault("receipt"), ["time"] = DateTime.Now.ToString("s") });
			r["result"] = u.mana + "";
			return true;
		}
		return false;
	}
}
