/*
 * Stores objects in EncryptedPlayerPrefs as JSON text through JsonFx. LoadAndDeserialize reads a
 * key written by SaveAndSerialize back into type T, and HasKey tests for that key.
 */
using JsonFx.Json;
using UnityEngine;

public static class SaveController {

	public static void SaveAndSerialize(string pref, object value) {
		setString (pref, JsonWriter.Serialize (value));
	}

	public static T LoadAndDeserialize<T>(string pref) {
		string s = getString (pref);
		return JsonReader.Deserialize<T>(s);
	}

	private static string getString(string key){
		return EncryptedPlayerPrefs.GetString (key);
	}
	private static void setString(string key, string value) {
		EncryptedPlayerPrefs.SetString (key, value);
	}
	internal static bool HasKey(string key){
		return EncryptedPlayerPrefs.HasKey (key)?true:false;
	}
}
