// Stand-in for the Unity engine: Application, PlayerPrefs, Debug, Input, Screen, KeyCode.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{

	public static class Application
	{
		public static string persistentDataPath { get { string p = Engine.DataPath; Directory.CreateDirectory(p); return p; } }
		public static void LoadLevel(int index) => Engine.RequestLoad(index.ToString(), null);
		public static void LoadLevel(string name) => Engine.RequestLoad(name, null);
		public static AsyncOperation LoadLevelAsync(int index) { var op = new AsyncOperation(); Engine.RequestLoad(index.ToString(), op); return op; }
		public static void Quit() { Engine.Quit = true; Engine.Log.Add("quit"); }
		/// <summary>
		/// Nothing is opened in this stub; the address only goes to the log, unlike Unity, which
		/// opens it.
		/// </summary>
		public static void OpenURL(string url) => Engine.Log.Add("open url: " + url);
	}

	// Kept as "key<TAB>value" lines in PlayerPrefs.txt in the data folder, written on each change.
	public static class PlayerPrefs
	{
		internal static Dictionary<string, string> prefs;
		static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
		static Dictionary<string, string> Prefs
		{
			get
			{
				if (prefs != null) return prefs;
				prefs = new Dictionary<string, string>();
				if (File.Exists(FilePath))
					foreach (string line in File.ReadAllLines(FilePath))
					{
						int i = line.IndexOf('\t');
						if (i > 0) prefs[line.Substring(0, i)] = Unescape(line.Substring(i + 1));
					}
				return prefs;
			}
		}
		// Undoes Save's escapes (\\ for a backslash, \n for a newline) in one pass from the left, so C:\new stays as it was.
		static string Unescape(string s)
		{
			var b = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '\\' && i + 1 < s.Length) { i++; b.Append(s[i] == 'n' ? '\n' : s[i]); }
				else b.Append(s[i]);
			}
			return b.ToString();
		}
		static void Save()
		{
			var lines = new List<string>();
			foreach (var kv in Prefs) lines.Add(kv.Key + "\t" + kv.Value.Replace("\\", "\\\\").Replace("\n", "\\n"));
			File.WriteAllLines(FilePath, lines);
		}
		public static void SetString(string key, string value) { Prefs[key] = value; Save(); }
		public static string GetString(string key, string defaultValue = "") => Prefs.TryGetValue(key, out string v) ? v : defaultValue;
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Log.Add(message?.ToString() ?? "Null");
		/// <summary>
		/// Warnings and errors land in the log as plain messages, with no level and with the
		/// context ignored, unlike Unity.
		/// </summary>
		public static void LogWarning(object message, Object context) => Log(message);
		public static void LogError(object message) => Log(message);
	}

	public static class Screen
	{
		/// <summary>
		/// The screen size is fixed here at 800 by 480, unlike Unity, which reports the real
		/// display.
		/// </summary>
		public static int width => 800;
		public static int height => 480;
		public static bool lockCursor;
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) => Engine.keys.Contains(key);
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Pause = 19, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow, Menu = 319
	}
}
