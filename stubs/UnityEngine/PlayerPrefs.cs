// Stand-in for the Unity engine: PlayerPrefs, kept as JSON in PlayerPrefs.json under
// Application.persistentDataPath and written on every change.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		sealed class Store
		{
			public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
		}
		static Store s_store;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }
		internal static void Forget() { s_store = null; }

		static Store Data
		{
			get
			{
				if (s_store != null) return s_store;
				string path = FilePath;
				try { s_store = File.Exists(path) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(path)) : null; }
				catch (JsonException) { s_store = null; }
				return s_store ??= new Store();
			}
		}
		static void Remove(string key) { Data.ints.Remove(key); Data.strings.Remove(key); }

		public static void Save() { File.WriteAllText(FilePath, JsonSerializer.Serialize(Data)); }
		public static bool HasKey(string key) { return Data.ints.ContainsKey(key) || Data.strings.ContainsKey(key); }

		/// <summary>
		/// Unlike Unity, which writes to disk on Save or when the application quits, SetInt and
		/// SetString here save the file at once.
		/// </summary>
		public static void SetInt(string key, int value) { Remove(key); Data.ints[key] = value; Save(); }
		public static int GetInt(string key, int defaultValue) { return Data.ints.TryGetValue(key, out int v) ? v : defaultValue; }
		public static void SetString(string key, string value) { Remove(key); Data.strings[key] = value ?? ""; Save(); }
		public static string GetString(string key, string defaultValue) { return Data.strings.TryGetValue(key, out string v) ? v : defaultValue; }
	}
}
