// Stand-in for UnityEngine.PlayerPrefs: ints, floats and strings kept in PlayerPrefs.json under
// Application.persistentDataPath, written on every change, re-read after Engine.Reset or a path change.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine;

public static class PlayerPrefs
{
	class Store
	{
		public Dictionary<string, int> i { get; set; } = new Dictionary<string, int>();
		public Dictionary<string, float> f { get; set; } = new Dictionary<string, float>();
		public Dictionary<string, string> s { get; set; } = new Dictionary<string, string>();
	}
	static Store store;
	static string loadedFrom;
	static string File => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
	internal static void Reset() { store = null; loadedFrom = null; }

	static Store Data
	{
		get
		{
			var file = File;
			if (store == null || loadedFrom != file)
			{
				store = System.IO.File.Exists(file) ? JsonSerializer.Deserialize<Store>(System.IO.File.ReadAllText(file)) : new Store();
				loadedFrom = file;
			}
			return store;
		}
	}

	static void Remove(string key) { var d = Data; d.i.Remove(key); d.f.Remove(key); d.s.Remove(key); }
	/// <summary>
	/// Every setter writes the JSON file at once, while Unity keeps changes in memory until Save or
	/// application quit.
	/// </summary>
	public static void SetInt(string key, int value) { Remove(key); Data.i[key] = value; Save(); }
	public static void SetFloat(string key, float value) { Remove(key); Data.f[key] = value; Save(); }
	public static void SetString(string key, string value) { Remove(key); Data.s[key] = value; Save(); }
	public static int GetInt(string key, int defaultValue = 0) => Data.i.TryGetValue(key, out var v) ? v : defaultValue;
	public static float GetFloat(string key, float defaultValue = 0f) => Data.f.TryGetValue(key, out var v) ? v : defaultValue;
	public static string GetString(string key, string defaultValue = "") => Data.s.TryGetValue(key, out var v) ? v : defaultValue;
	public static bool HasKey(string key) => Data.i.ContainsKey(key) || Data.f.ContainsKey(key) || Data.s.ContainsKey(key);
	public static void DeleteKey(string key) { Remove(key); Save(); }
	public static void DeleteAll() { store = new Store(); loadedFrom = File; Save(); }
	public static void Save() => System.IO.File.WriteAllText(File, JsonSerializer.Serialize(Data));
}
