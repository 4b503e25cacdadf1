// Replaces the NGUI plug-in's Localization: a key to text table. It holds whatever text the game
// loads into it (Load); Get gives the key back when the key has no text.
using System.Collections.Generic;

public static class Localization
{
	static Dictionary<string, string> mDictionary = new Dictionary<string, string>();

	/// <summary>Adds the entries, replacing texts of keys already there.</summary>
	public static void Load(Dictionary<string, string> entries)
	{
		if (entries == null) return;
		foreach (KeyValuePair<string, string> kv in entries) mDictionary[kv.Key] = kv.Value;
	}

	public static bool Exists(string key)
	{
		return key != null && mDictionary.ContainsKey(key);
	}

	public static string Get(string key)
	{
		string val;
		if (key != null && mDictionary.TryGetValue(key, out val)) return val;
		return key;
	}
}
