// Stand-in for UnityEngine.PlayerPrefs: key-value storage kept in a file under Application.persistentDataPath,
// written by Save (the host saves when the player quits, as the engine does).
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, string[]> values;
		static string loadedFrom;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

		static Dictionary<string, string[]> Values
		{
			get
			{
				string path = FilePath;
				if (values == null || loadedFrom != path)
				{
					loadedFrom = path;
					values = File.Exists(path)
						? JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(path))
						: new Dictionary<string, string[]>();
				}
				return values;
			}
		}

		static void Put(string key, string type, string value)
		{
			Values[key] = new[] { type, value };
		}

		static string Get(string key, string type)
		{
			string[] v;
			return Values.TryGetValue(key, out v) && v[0] == type ? v[1] : null;
		}

		public static void SetInt(string key, int value) { Put(key, "i", value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { Put(key, "f", value.ToString("R", CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Put(key, "s", value); }

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			string v = Get(key, "i");
			return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture);
		}
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue)
		{
			string v = Get(key, "f");
			return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture);
		}
		public static string GetString(string key) { return GetString(key, string.Empty); }
		public static string GetString(string key, string defaultValue) { return Get(key, "s") ?? defaultValue; }

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { Values.Remove(key); }
		public static void DeleteAll() { Values.Clear(); }

		public static void Save() { File.WriteAllText(FilePath, JsonSerializer.Serialize(Values)); }

		/// <summary>Host and tests: forget what is held and read the file again, as a new start of the player does.</summary>
		public static void Reload() { values = null; }
	}
}
