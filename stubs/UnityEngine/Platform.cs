// Stand-in for the engine's view of the device: Application (language from LANG, Quit), SystemInfo
// (OPERATING_SYSTEM when set), Input (the key the console holds) and PlayerPrefs (ints in a file
// under the user's config folder).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace UnityEngine
{
	public enum SystemLanguage
	{
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese,
		Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian,
		Norwegian, Polish, Portuguese, Romanian, Russian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian,
		Vietnamese, Unknown
	}

	public static class Application
	{
		public static SystemLanguage systemLanguage
		{
			get
			{
				string code = (Environment.GetEnvironmentVariable("LANG") ?? "").Split('_', '.')[0];
				SystemLanguage lang;
				return Enum.TryParse(new CultureInfo(code).EnglishName, out lang) ? lang : SystemLanguage.Unknown;
			}
		}

		/// <summary>
		/// Only sets the flag that Program's loop checks; Unity closes the player.
		/// </summary>
		public static void Quit()
		{
			Engine.quit = true;
		}
	}

	public static class SystemInfo
	{
		public static string operatingSystem
		{
			get { return Environment.GetEnvironmentVariable("OPERATING_SYSTEM") ?? RuntimeInformation.OSDescription; }
		}
	}

	public static class Input
	{
		public static string heldKey;

		public static bool GetKey(string name) { return name == heldKey; }
	}

	public static class PlayerPrefs
	{
		private static string Path()
		{
			string config = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.DoNotVerify);
			return System.IO.Path.Combine(config, "unity3d", "PlayerPrefs");
		}

		private static Dictionary<string, int> Read()
		{
			string path = Path();
			string[] lines = File.Exists(path) ? File.ReadAllLines(path) : new string[0];
			return lines.Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]));
		}

		// 0 for a key never saved.
		public static int GetInt(string key) { return Read().GetValueOrDefault(key); }

		/// <summary>
		/// Rewrites the whole file on each call; Unity keeps prefs in memory until Save or quit.
		/// </summary>
		public static void SetInt(string key, int value)
		{
			Dictionary<string, int> prefs = Read();
			prefs[key] = value;
			Directory.CreateDirectory(System.IO.Path.GetDirectoryName(Path()));
			File.WriteAllLines(Path(), prefs.Select(p => p.Key + "=" + p.Value));
		}
	}
}
