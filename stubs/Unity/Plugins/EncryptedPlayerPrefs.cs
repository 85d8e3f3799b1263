// Stand-in for the EncryptedPlayerPrefs plug-in: values kept in PlayerPrefs under the same key, Base64-encoded.
using System;
using System.Text;
using UnityEngine;

public static class EncryptedPlayerPrefs {
	public static bool HasKey(string key) { return PlayerPrefs.HasKey(key); }
	public static string GetString(string key) { return Encoding.UTF8.GetString(Convert.FromBase64String(PlayerPrefs.GetString(key))); }
	public static void SetString(string key, string value) { PlayerPrefs.SetString(key, Convert.ToBase64String(Encoding.UTF8.GetBytes(value))); }
}
