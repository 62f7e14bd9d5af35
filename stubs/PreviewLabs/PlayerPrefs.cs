// Stands in for PreviewLabs.PlayerPrefs: a file-backed key/value store kept in memory. The file
// (persistentDataPath/previewlabs_playerprefs.txt, one "type<TAB>key<TAB>value" line an entry) is read
// on first use and written by Flush. Host.Reset clears the store and deletes the file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace PreviewLabs
{
	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs;

		static PlayerPrefs() { UnityEngine.Host.Resetting += DeleteAll; }

		static string FilePath { get { return System.IO.Path.Combine(UnityEngine.Application.persistentDataPath, "previewlabs_playerprefs.txt"); } }

		static Dictionary<string, object> Prefs {
			get {
				if (prefs != null) return prefs;
				prefs = new Dictionary<string, object>();
				if (File.Exists(FilePath))
					foreach (string line in File.ReadAllLines(FilePath)) {
						string[] f = line.Split('\t');
						string v = Uri.UnescapeDataString(f[2]);
						prefs[Uri.UnescapeDataString(f[1])] = f[0] == "i" ? int.Parse(v, CultureInfo.InvariantCulture)
							: f[0] == "f" ? float.Parse(v, CultureInfo.InvariantCulture) : f[0] == "b" ? bool.Parse(v) : (object)v;
					}
				return prefs;
			}
		}

		// Every game call passes the third flag; its meaning is not known, so the value is stored either way.
		public static void SetInt(string key, int value, bool flag) { Prefs[key] = value; }
		public static void SetFloat(string key, float value, bool flag) { Prefs[key] = value; }
		public static void SetBool(string key, bool value, bool flag) { Prefs[key] = value; }
		public static void SetString(string key, string value, bool flag) { Prefs[key] = value; }

		// A missing key gives the default; a key holding another type throws, as in PreviewLabs.
		public static int GetInt(string key) { object v; return Prefs.TryGetValue(key, out v) ? (int)v : 0; }
		public static float GetFloat(string key) { object v; return Prefs.TryGetValue(key, out v) ? (float)v : 0f; }
		public static bool GetBool(string key) { object v; return Prefs.TryGetValue(key, out v) && (bool)v; }
		public static string GetString(string key) { object v; return Prefs.TryGetValue(key, out v) ? (string)v : ""; }

		public static bool HasKey(string key) { return Prefs.ContainsKey(key); }

		public static void Flush()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> kv in Prefs) {
				string type = kv.Value is int ? "i" : kv.Value is float ? "f" : kv.Value is bool ? "b" : "s";
				string value = kv.Value is float ? ((float)kv.Value).ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
				lines.Add(type + "\t" + Uri.EscapeDataString(kv.Key) + "\t" + Uri.EscapeDataString(value ?? ""));
			}
			Directory.CreateDirectory(System.IO.Path.GetDirectoryName(FilePath));
			File.WriteAllLines(FilePath, lines);
		}

		// Used by the host's reset: empties the store and deletes its file.
		public static void DeleteAll()
		{
			prefs = new Dictionary<string, object>();
			if (File.Exists(FilePath)) File.Delete(FilePath);
		}
	}
}
