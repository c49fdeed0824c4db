// Stand-in for UnityEngine's Time, Application, SceneManager, Screen, Debug, PlayerPrefs and the Android ad service (AndroidJavaClass).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		internal static double timeD;
		static float m_TimeScale = 1f;

		public static float deltaTime { get; internal set; }
		public static float time { get { return (float)timeD; } }
		/// <summary>
		/// Read-only here and tied to Engine.FrameTime, whereas Unity lets scripts set
		/// fixedDeltaTime.
		/// </summary>
		public static float fixedDeltaTime { get { return Engine.FrameTime; } }
		public static float timeScale
		{
			get { return m_TimeScale; }
			set { m_TimeScale = value < 0f ? 0f : value; }
		}

		internal static void Reset () { timeD = 0; deltaTime = 0f; m_TimeScale = 1f; }
	}

	public static class Application
	{
		/// <summary>
		/// Settable and true by default here; in Unity it is read-only and reports the real
		/// platform.
		/// </summary>
		public static bool isMobilePlatform { get; set; } = true;
		public static bool HasQuit { get; internal set; }
		public static string loadedLevelName { get; internal set; } = "";

		/// <summary>
		/// Only records the call, where a Unity player closes.
		/// </summary>
		public static void Quit () { HasQuit = true; }
		public static void LoadLevel (string name) { Engine.RequestScene(name); }
	}

	public static class Screen
	{
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine(message); }
	}

	/// Kept in a text file of "key=value" lines: $PLAYERPREFS_PATH, or playerprefs.txt in the working directory.
	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints;
		static string loadedFrom;

		static string PathNow
		{
			get
			{
				string p = Environment.GetEnvironmentVariable("PLAYERPREFS_PATH");
				return string.IsNullOrEmpty(p) ? "playerprefs.txt" : p;
			}
		}

		static Dictionary<string, int> Data
		{
			get
			{
				string path = PathNow;
				if (ints != null && loadedFrom == path) return ints;
				ints = new Dictionary<string, int>();
				loadedFrom = path;
				if (File.Exists(path))
					foreach (string line in File.ReadAllLines(path))
					{
						int eq = line.LastIndexOf('=');
						if (eq > 0 && int.TryParse(line.Substring(eq + 1), out int v)) ints[line.Substring(0, eq)] = v;
					}
				return ints;
			}
		}

		static void Save ()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> kv in ints) lines.Add(kv.Key + "=" + kv.Value);
			string dir = Path.GetDirectoryName(Path.GetFullPath(loadedFrom));
			if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
			File.WriteAllLines(loadedFrom, lines);
		}

		public static int GetInt (string key) { return GetInt(key, 0); }
		public static int GetInt (string key, int defaultValue)
		{
			return Data.TryGetValue(key, out int v) ? v : defaultValue;
		}
		public static void SetInt (string key, int value)
		{
			Dictionary<string, int> d = Data;
			if (d.TryGetValue(key, out int old) && old == value) return;
			d[key] = value;
			Save();
		}
		public static void DeleteAll ()
		{
			Data.Clear();
			Save();
		}

		internal static void Reset () { ints = null; loadedFrom = null; }
	}

	/// The Android ad service: every call only prints "[ads] Class.method" and shows nothing.
	public class AndroidJavaClass
	{
		readonly string shortName;
		public AndroidJavaClass (string className)
		{
			int dot = className.LastIndexOf('.');
			shortName = dot >= 0 ? className.Substring(dot + 1) : className;
		}
		public void CallStatic (string methodName, params object[] args)
		{
			Console.WriteLine("[ads] " + shortName + "." + methodName);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene (string sceneName) { Engine.RequestScene(sceneName); }
	}
}
