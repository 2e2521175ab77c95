// Stand-in for Unity's PlayerPrefs: ints, floats and strings kept in a plain text file named by $PLAYERPREFS.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class PlayerPrefs {
		static readonly Dictionary<string, (char type, string value)> values = new Dictionary<string, (char, string)>();
		static string path;
		static PlayerPrefs() => Load();

		internal static void Load() {
			path = Environment.GetEnvironmentVariable("PLAYERPREFS");
			if (string.IsNullOrEmpty(path)) path = Path.Combine(Environment.GetEnvironmentVariable("HOME") ?? ".", ".cricket_playerprefs");
			values.Clear();
			if (!File.Exists(path)) return;
			foreach (var line in File.ReadAllLines(path)) {
				var p = line.Split('\t');
				if (p.Length == 3 && p[0].Length == 1) values[Unescape(p[1])] = (p[0][0], Unescape(p[2]));
			}
		}
		public static void Save() {
			try {
				var dir = Path.GetDirectoryName(Path.GetFullPath(path));
				if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
				File.WriteAllLines(path, values.Select(kv => kv.Value.type + "\t" + Escape(kv.Key) + "\t" + Escape(kv.Value.value)));
			}
			catch (Exception e) { Debug.LogError("PlayerPrefs could not be saved: " + e.Message); }
		}
		static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n");
		static string Unescape(string s) => s.Replace("\\n", "\n").Replace("\\t", "\t").Replace("\\\\", "\\");
		/// <summary>
		/// Each set, and DeleteKey or DeleteAll further down, rewrites the whole file at once,
		/// whereas Unity keeps changes in memory until Save is called or the application quits.
		/// </summary>
		static void Set(string key, char type, string value) { values[key] = (type, value); Save(); }
		static bool Get(string key, char type, out string v) { v = null; if (!values.TryGetValue(key, out var e) || e.type != type) return false; v = e.value; return true; }

		public static int GetInt(string key) => GetInt(key, 0);
		public static int GetInt(string key, int defaultValue) => Get(key, 'i', out var v) && int.TryParse(v, out int i) ? i : defaultValue;
		public static void SetInt(string key, int value) => Set(key, 'i', value.ToString(CultureInfo.InvariantCulture));
		public static float GetFloat(string key) => GetFloat(key, 0);
		public static float GetFloat(string key, float defaultValue) => Get(key, 'f', out var v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : defaultValue;
		public static void SetFloat(string key, float value) => Set(key, 'f', value.ToString("R", CultureInfo.InvariantCulture));
		public static string GetString(string key) => GetString(key, "");
		public static string GetString(string key, string defaultValue) => Get(key, 's', out var v) ? v : defaultValue;
		public static void SetString(string key, string value) => Set(key, 's', value ?? "");
		public static bool HasKey(string key) => values.ContainsKey(key);
		public static void DeleteKey(string key) { if (values.Remove(key)) Save(); }
		public static void DeleteAll() { values.Clear(); Save(); }
	}
}
