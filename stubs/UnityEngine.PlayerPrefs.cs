// Stand-in for the engine's PlayerPrefs: a key holds one int, float or string, and a Get of another
// type returns the default. Save() writes them to PlayerPrefs.txt in the working directory, and their
// first use reads that file back, so they are kept between runs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, object> prefs;

		static Dictionary<string, object> Prefs
		{
			get { return prefs ?? (prefs = Read ()); }
		}

		// One line a key: its type, its name and its value, split by tabs.
		static Dictionary<string, object> Read ()
		{
			Dictionary<string, object> read = new Dictionary<string, object> ();
			if (File.Exists (FileName)) {
				foreach (string[] part in File.ReadAllLines (FileName).Select (l => l.Split ('\t', 3))) {
					if (part [0] == "int")
						read [part [1]] = int.Parse (part [2], CultureInfo.InvariantCulture);
					else if (part [0] == "float")
						read [part [1]] = float.Parse (part [2], CultureInfo.InvariantCulture);
					else
						read [part [1]] = part [2];
				}
			}
			return read;
		}

		public static void Save ()
		{
			File.WriteAllLines (FileName, Prefs.Select (p => (p.Value is int ? "int" : p.Value is float ? "float" : "string")
				+ "\t" + p.Key + "\t" + Convert.ToString (p.Value, CultureInfo.InvariantCulture)));
		}

		public static bool HasKey (string key)
		{
			return Prefs.ContainsKey (key);
		}

		static T Get<T> (string key, T defaultValue)
		{
			return Prefs.TryGetValue (key, out object value) && value is T typed ? typed : defaultValue;
		}

		public static int GetInt (string key, int defaultValue = 0)
		{
			return Get (key, defaultValue);
		}

		public static string GetString (string key, string defaultValue = "")
		{
			return Get (key, defaultValue);
		}

		public static void SetInt (string key, int value)
		{
			Prefs [key] = value;
		}

		public static void SetFloat (string key, float value)
		{
			Prefs [key] = value;
		}

		public static void SetString (string key, string value)
		{
			Prefs [key] = value;
		}
	}
}
