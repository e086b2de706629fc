// A plain stand-in for the Unity engine's PlayerPrefs: kept in PlayerPrefs.json under persistentDataPath, written on each change.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string loadedFrom;

		static string FilePath => Path.Combine(loadedFrom, "PlayerPrefs.json");

		/// <summary>Loaded on first use, and again whenever EngineHost.PersistentDataPath changes.</summary>
		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null || loadedFrom != EngineHost.PersistentDataPath)
				{
					loadedFrom = EngineHost.PersistentDataPath;
					values = File.Exists(FilePath)
						? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
						: new Dictionary<string, string>();
				}
				return values;
			}
		}

		static string Get(string key, string kind) => Values.TryGetValue(key, out string v) && v.StartsWith(kind) ? v.Substring(2) : null;

		static void Set(string key, string value)
		{
			Values[key] = value;
			// Every change rewrites the file at once; Unity keeps changes in memory until Save or
			// quit.
			Save();
		}

		public static int GetInt(string key, int defaultValue = 0) { string v = Get(key, "i:"); return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture); }
		public static string GetString(string key, string defaultValue = "") => Get(key, "s:") ?? defaultValue;
		public static void SetInt(string key, int value) => Set(key, "i:" + value.ToString(CultureInfo.InvariantCulture));
		public static void SetString(string key, string value) => Set(key, "s:" + value);
		public static bool HasKey(string key) => Values.ContainsKey(key);
		public static void DeleteAll() { Values.Clear(); Save(); }

		public static void Save()
		{
			Dictionary<string, string> v = Values;
			Directory.CreateDirectory(loadedFrom);
			File.WriteAllText(FilePath, JsonSerializer.Serialize(v));
		}
	}
}
