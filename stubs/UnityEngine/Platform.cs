// Stand-in for Unity's PlayerPrefs, Application and Debug: prefs kept in a JSON file (its path from
// the PLAYERPREFS environment variable, else playerprefs.json), the system language from the current
// UI culture, and the log on standard output.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine {

	public static class PlayerPrefs {
		internal static Dictionary<string, object> prefs;

		static string path { get { return Environment.GetEnvironmentVariable ("PLAYERPREFS") ?? "playerprefs.json"; } }

		static Dictionary<string, object> Prefs {
			get {
				if (prefs == null) {
					prefs = new Dictionary<string, object> ();
					if (File.Exists (path)) {
						foreach (JsonProperty p in JsonDocument.Parse (File.ReadAllText (path)).RootElement.EnumerateObject ())
							prefs [p.Name] = p.Value.ValueKind == JsonValueKind.Number ? p.Value.GetInt32 () : p.Value.GetString ();
					}
				}
				return prefs;
			}
		}

		public static bool HasKey (string key) {
			return Prefs.ContainsKey (key);
		}

		public static int GetInt (string key) {
			return Prefs.TryGetValue (key, out object v) && v is int i ? i : 0;
		}

		public static string GetString (string key) {
			return Prefs.TryGetValue (key, out object v) && v is string s ? s : string.Empty;
		}

		public static void SetInt (string key, int value) {
			Set (key, value);
		}

		public static void SetString (string key, string value) {
			Set (key, value);
		}

		static void Set (string key, object value) {
			Prefs [key] = value;
			File.WriteAllText (path, JsonSerializer.Serialize (Prefs));
		}
	}

	public enum SystemLanguage { Chinese, English, Korean, ChineseSimplified, ChineseTraditional }

	public static class Application {
		public static SystemLanguage systemLanguage {
			get {
				switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName) {
				case "ko": return SystemLanguage.Korean;
				// Like a device, the engine names the script: Traditional under zh-Hant, else Simplified.
				case "zh": return CultureInfo.CurrentUICulture.Parent.Name == "zh-Hant" ? SystemLanguage.ChineseTraditional : SystemLanguage.ChineseSimplified;
				default: return SystemLanguage.English;
				}
			}
		}

		public static void OpenURL (string url) {
			Debug.Log ("OpenURL: " + url);
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}
}
