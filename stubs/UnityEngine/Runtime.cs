// Stand-in for Unity 4's Time, Input, KeyCode, Application, PlayerPrefs, Random and Screen, driven
// by Engine's frame loop. Not Unity's code.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	/// <summary>
	/// Static state read by the game scripts: key sets, a pending level, integer prefs kept in a
	/// plain text file and a shared generator. deltaTime is always frameTime times timeScale,
	/// whereas Unity measures the real frame time.
	/// </summary>
	public static class Time
	{
		public const float frameTime = 1f / 60f;
		public static float timeScale = 1f;
		public static float deltaTime { get { return frameTime * timeScale; } }
	}

	public enum KeyCode { Space, P, Keypad0, Keypad4, Escape }

	public static class Input
	{
		// Keys held this frame and keys held the frame before, by the scripts' key names.
		internal static HashSet<string> held = new HashSet<string>();
		internal static HashSet<string> before = new HashSet<string>();

		public static bool GetKey(string name) { return held.Contains(name); }
		public static bool GetKeyDown(string name) { return held.Contains(name) && !before.Contains(name); }
		public static bool GetKeyDown(KeyCode key) { return GetKeyDown(key.ToString().ToLowerInvariant()); }
		public static bool anyKey { get { return held.Count > 0; } }
		public static bool anyKeyDown { get { return !held.IsSubsetOf(before); } }
	}

	public static class Application
	{
		internal static string pending;
		internal static string level = "";

		public static string loadedLevelName { get { return level; } }

		public static void LoadLevel(string name) { pending = name; }
	}

	public static class PlayerPrefs
	{
		public static string path = "playerprefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, int>();
					if (File.Exists(path))
					{
						foreach (string line in File.ReadAllLines(path))
						{
							string[] kv = line.Split('=');
							int v;
							if (kv.Length == 2 && int.TryParse(kv[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out v)) values[kv[0]] = v;
						}
					}
				}
				return values;
			}
		}

		// Forgets what was read, so the next call reads path again.
		public static void Reload() { values = null; }

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static int GetInt(string key) { int v; return Values.TryGetValue(key, out v) ? v : 0; }
		public static void SetInt(string key, int value) { Values[key] = value; }

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> kv in Values) lines.Add(kv.Key + "=" + kv.Value.ToString(CultureInfo.InvariantCulture));
			File.WriteAllLines(path, lines);
		}
	}

	public static class Random
	{
		/// <summary>
		/// Seeded with 0, so every run draws the same numbers; Unity seeds its generator
		/// differently at startup.
		/// </summary>
		internal static System.Random generator = new System.Random(0);

		public static int Range(int min, int max)
		{
			if (min == max) return min;
			if (min < max) return generator.Next(min, max);
			return generator.Next(max + 1, min + 1);
		}

		public static float Range(float min, float max)
		{
			return min + (max - min) * (float)(generator.Next(0, 1000001) / 1000000.0);
		}
	}

	public static class Screen
	{
		public static int width = 960;
		public static int height = 640;
	}
}
