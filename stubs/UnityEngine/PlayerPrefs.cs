// Stand-in for the Unity engine's PlayerPrefs: kept in memory, and in a plain key=value file
// when the host names one, so that the next run sees what this one saved.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values = new Dictionary<string, string>();
		static string file;

		// Called by the host: loads the file if it is there, and saves every change to it.
		public static void UseFile(string path)
		{
			file = path;
			values.Clear();
			if (File.Exists(path))
				foreach (string line in File.ReadAllLines(path))
				{
					int eq = line.IndexOf('=');
					if (eq > 0) values[line.Substring(0, eq)] = line.Substring(eq + 1);
				}
		}

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return values.ContainsKey(key) && int.TryParse(values[key], out value) ? value : defaultValue;
		}

		public static string GetString(string key, string defaultValue) { return values.ContainsKey(key) ? values[key] : defaultValue; }
		public static void SetInt(string key, int value) { SetString(key, value.ToString()); }

		public static void SetString(string key, string value)
		{
			values[key] = value;
			if (file != null)
			{
				var lines = new List<string>();
				foreach (var pair in values) lines.Add(pair.Key + "=" + pair.Value);
				File.WriteAllLines(file, lines);
			}
		}

		public static void DeleteAll() { values.Clear(); }
	}
}
