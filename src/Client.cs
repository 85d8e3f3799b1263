//サーバーとの通信（WWWでフォームPOST、JSONの返答をIDictionaryで渡す）
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.Json;

public class Client
{
	/// <summary>
	/// Receives the decoded top-level JSON object. When the request or the decoding failed, it gets
	/// a one-entry map whose "status" is "NG" instead.
	/// </summary>
	public delegate void Receiver(IDictionary response);
	public delegate void TextureReceiver(Texture texture);

	/// <summary>
	/// Empty component that exists only to run coroutines, because Client is a plain class and
	/// cannot start them itself.
	/// </summary>
	private class Runner : MonoBehaviour {}

	/// <summary>
	/// Created lazily by GetInstance and reused after that.
	/// </summary>
	private static Client instance;
	private Runner runner;
	/// <summary>
	/// The base address comes from the GAME_SERVER_URL environment variable or a built-in local
	/// default. Trailing slashes are trimmed and exactly one is added back, so url + call forms the
	/// endpoint; a value ending in "api//" becomes "api/".
	/// </summary>
	private string url = (Environment.GetEnvironmentVariable("GAME_SERVER_URL") ?? "http://127.0.0.1:8931/").TrimEnd('/') + "/";

	/// <summary>
	/// Creates the singleton on first call, along with a "Client" GameObject that survives scene
	/// loads and carries the Runner. runner is set only here, so requests must go through the
	/// instance this returns.
	/// </summary>
	public static Client GetInstance() {
		if(instance == null) {
			instance = new Client();
			GameObject obj = new GameObject("Client");
			GameObject.DontDestroyOnLoad(obj);
			instance.runner = obj.AddComponent<Runner>();
		}
		return instance;
	}

	public bool IsReady() { return true; }

	private void Post(string call, Receiver cb, params string[] kv) {
		WWWForm form = new WWWForm();
		// The stored login hash, when present, is added before the call's own fields on every
		// request.
		if(PlayerPrefs.HasKey("login_hash")) form.AddField("login_hash", PlayerPrefs.GetString("login_hash"));
		// kv holds alternating field names and values. A null value is sent as an empty string and
		// an unpaired last name is dropped; e.g. {"user_id","5","x"} sends only user_id=5.
		for(int i = 0; i + 1 < kv.Length; i += 2) form.AddField(kv[i], kv[i + 1] ?? "");
		// The request runs on the Runner's coroutine, so cb is called later from frame updates
		// rather than from Post.
		runner.StartCoroutine(Send(new WWW(url + call, form), cb));
	}

	private IEnumerator Send(WWW www, Receiver cb) {
		while(!www.isDone) yield return null;
		IDictionary res = null;
		// A transport error, a parse exception, or a top-level value that is not an object (an
		// array decodes to a List) each leave res null.
		try { if(string.IsNullOrEmpty(www.error)) res = Decode(JsonDocument.Parse(www.text).RootElement) as IDictionary; } catch(Exception) {}
		// The callback runs exactly once per request and gets the fallback {"status":"NG"} map
		// when res is null. Exceptions thrown by cb itself are not caught here.
		cb(res ?? new Dictionary<string, object> { { "status", "NG" } });
	}

	/// <summary>
	/// Converts a JSON tree into plain containers. Objects become Dictionary&lt;string, object&gt;
	/// (a repeated name keeps its last value), arrays become List&lt;object&gt;, null stays null
	/// and strings are unescaped. Numbers and booleans come back as their raw text, e.g. 12 becomes
	/// "12" and true becomes "true".
	/// </summary>
	private static object Decode(JsonElement e) {
		switch(e.ValueKind) {
		case JsonValueKind.Object:
			Dictionary<string, object> d = new Dictionary<string, object>();
			foreach(JsonProperty p in e.EnumerateObject()) d[p.Name] = Decode(p.Value);
			return d;
		case JsonValueKind.Array:
			List<object> l = new List<object>();
			foreach(JsonElement x in e.EnumerateArray()) l.Add(Decode(x));
			return l;
		case JsonValueKind.Null: return null;
		case JsonValueKind.String: return e.GetString();
		default: return e.GetRawText();
		}
	}

	/// <summary>
	/// Each wrapper posts to the endpoint named like the method and passes its arguments as form
	/// fields. Any numbers in the reply arrive as strings, because Decode keeps them as text.
	/// </summary>
	public void CreateAccount(Receiver cb) { Post("CreateAccount", cb); }
	public void UpdateUserData(int user_id, Receiver cb) { Post("UpdateUserData", cb, "user_id", user_id.ToString()); }
	public void CreateUser(string name, int sex, Receiver cb) { Post("CreateUser", cb, "name", name, "sex", sex.ToString()); }
	public void GetEvolitionXMLRead(Receiver cb) { Post("GetEvolitionXMLRead", cb); }
	public void GetAnimalXMLRead(Receiver cb) { Post("GetAnimalXMLRead", cb); }
	public void GetCharaItemXMLRead(Receiver cb) { Post("GetCharaItemXMLRead", cb); }
	public void GetFieldItemXMLRead(Receiver cb) { Post("GetFieldItemXMLRead", cb); }
	public void GetEnemyXMLRead(Receiver cb) { Post("GetEnemyXMLRead", cb); }
	public void GetGatyaXMLRead(Receiver cb) { Post("GetGatyaXMLRead", cb); }
	public void GetInfoList(string user_id, Receiver cb) { Post("GetInfoList", cb, "user_id", user_id); }
	public void UpdatePresentGetInfo(string user_id, string info_id, Receiver cb) { Post("UpdatePresentGetInfo", cb, "user_id", user_id, "info_id", info_id); }
	public void UpdateMana(string user_id, string mana, Receiver cb) { Post("UpdateMana", cb, "user_id", user_id, "mana", mana); }
	public void GetRequestFriendList(string user_id, Receiver cb) { Post("GetRequestFriendList", cb, "user_id", user_id); }
	public void GetFriendList(string user_id, Receiver cb) { Post("GetFriendList", cb, "user_id", user_id); }
	/// <summary>
	/// The searched id is sent under the field name "target_id".
	/// </summary>
	public void SeachFriendId(string search_id, Receiver cb) { Post("SeachFriendId", cb, "target_id", search_id); }
	public void RequestFriend(string user_id, string target_id, Receiver cb) { Post("RequestFriend", cb, "user_id", user_id, "target_id", target_id); }
	public void SetFriendRequestPermission(string user_id, string target_id, Receiver cb) { Post("SetFriendRequestPermission", cb, "user_id", user_id, "target_id", target_id); }
	public void SetFriendRequestReject(string user_id, string target_id, Receiver cb) { Post("SetFriendRequestReject", cb, "user_id", user_id, "target_id", target_id); }
	public void DeleteFriendList(string user_id, string target_id, Receiver cb) { Post("DeleteFriendList", cb, "user_id", user_id, "target_id", target_id); }
	public void GetAdventureSelectFriendList(string user_id, Receiver cb) { Post("GetAdventureSelectFriendList", cb, "user_id", user_id); }
	public void GetAdventureSelectUserList(string user_id, Receiver cb) { Post("GetAdventureSelectUserList", cb, "user_id", user_id); }
	public void GetEventMapList(string user_id, Receiver cb) { Post("GetEventMapList", cb, "user_id", user_id); }
	public void GetEventMapXMLRead(string map_no, Receiver cb) { Post("GetEventMapXMLRead", cb, "map_no", map_no); }
	public void UpdatePlayPetKind(string user_id, string pet_kind, Receiver cb) { Post("UpdatePlayPetKind", cb, "user_id", user_id, "pet_kind", pet_kind); }
	public void GetFreeGachaExecution(string user_id, Receiver cb) { Post("GetFreeGachaExecution", cb, "user_id", user_id); }
	public void UpdatePetGachaDate(string user_id, Receiver cb) { Post("UpdatePetGachaDate", cb, "user_id", user_id); }
	public void UpdateFoodGachaDate(string user_id, Receiver cb) { Post("UpdateFoodGachaDate", cb, "user_id", user_id); }
	public void UpdateFriendMaxCount(string user_id, int increase, Receiver cb) { Post("UpdateFriendMaxCount", cb, "user_id", user_id, "increase", increase.ToString()); }
	public void UpdateFoodMaxCount(string user_id, int increase, Receiver cb) { Post("UpdateFoodMaxCount", cb, "user_id", user_id, "increase", increase.ToString()); }
	public void UpdateFarmMaxCount(string user_id, int increase, Receiver cb) { Post("UpdateFarmMaxCount", cb, "user_id", user_id, "increase", increase.ToString()); }
	public void GetManaShopList(string user_id, Receiver cb) { Post("GetManaShopList", cb, "user_id", user_id); }
	/// <summary>
	/// The purchase fields are forwarded as form values exactly as given, with no local checking.
	/// </summary>
	public void CreateGooglePurchaseData(string user_id, string sku, string order_id, string signature, string original_json, Receiver cb) { Post("CreateGooglePurchaseData", cb, "user_id", user_id, "sku", sku, "order_id", order_id, "signature", signature, "original_json", original_json); }
	public void CreateAppPurchaseData(string user_id, string product_id, string receipt, Receiver cb) { Post("CreateAppPurchaseData", cb, "user_id", user_id, "product_id", product_id, "receipt", receipt); }
	// バナー画像はサーバに無いので空のテクスチャを渡す
	public void GetBannerTexture(string banner_no, TextureReceiver cb) { cb(new Texture2D(1, 1)); }
}
