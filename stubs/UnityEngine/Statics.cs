// A plain stand-in for the Unity engine's static services, written for this project: not Unity.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;

namespace UnityEngine
{
	// Kept in memory; Save writes them to a plain text file, one key a line, that the next launch reads.
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, object> prefs = Load();

		static Dictionary<string, object> Load()
		{
			Dictionary<string, object> saved = new Dictionary<string, object>();
			if (File.Exists(FileName))
				foreach (string[] line in File.ReadAllLines(FileName).Select(l => l.Split('\t')))
					saved[line[0]] = line[1] == "Int32" ? int.Parse(line[2]) : line[1] == "Single" ? float.Parse(line[2], CultureInfo.InvariantCulture) : (object)line[2];
			return saved;
		}

		static T Get<T>(string key, T defaultValue)
		{
			object value;
			return prefs.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
		}

		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static void SetString(string key, string value) { prefs[key] = value; }

		public static void Save()
		{
			File.WriteAllLines(FileName, prefs.Select(p => p.Key + "\t" + p.Value.GetType().Name + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
		}

		public static void DeleteAll()
		{
			prefs.Clear();
		}
	}

	public enum SystemLanguage { English, French, Russian }

	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		// Scenes are not here: the level asked for is recorded and printed.
		public static string loadedLevelName;

		// The game's anti-piracy check: this stand-in is never a genuine build.
		public static bool genuine { get { return false; } }

		public static SystemLanguage systemLanguage
		{
			get
			{
				string language = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
				return language == "fr" ? SystemLanguage.French : language == "ru" ? SystemLanguage.Russian : SystemLanguage.English;
			}
		}

		public static NetworkReachability internetReachability
		{
			get { return NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; }
		}

		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			Console.WriteLine("LoadLevel " + name);
		}

		public static void LoadLevelAsync(string name)
		{
			LoadLevel(name);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		// The maximum is excluded.
		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public static class Mathf
	{
		public static float Round(float f) { return (float)Math.Round(f); }
		public static float Floor(float f) { return (float)Math.Floor(f); }

		public static float PingPong(float t, float length)
		{
			float r = t - (float)Math.Floor(t / (2 * length)) * 2 * length;
			return length - Math.Abs(r - length);
		}
	}
}
