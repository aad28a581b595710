// Stand-in for Unity's Time, Debug, Application, Screen, Input and PlayerPrefs (engine not available here).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	/// <summary>
	/// Time follows Engine's counted clock, which moves only when a frame runs, and Input holds a
	/// single finger that also serves as mouse button 0; Screen always reports 1280 by 720 and
	/// systemLanguage always English, whatever the machine.
	/// </summary>
	public static class Time
	{
		internal static bool inFixed;
		public static float deltaTime = 1f / 60f;
		public static float fixedDeltaTime = 0.02f;
		public static float time { get { return (float)(inFixed ? Engine.fixedTime : Engine.time); } }
		/// <summary>
		/// Unlike Unity, this is the same counted game time as time, not wall-clock time, so it
		/// stands still between frames.
		/// </summary>
		public static float realtimeSinceStartup { get { return (float)Engine.time; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		public static void LogException(Exception exception) { Console.WriteLine("Exception: " + exception); }
	}

	public class MissingReferenceException : Exception { public MissingReferenceException(string message) : base(message) { } }

	public enum SystemLanguage { English }

	public static class Application
	{
		internal static string s_dataPath;
		public static int targetFrameRate;
		public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
		// Env GAME_DATA_DIR, else SaveData beside the program; tests may set Engine.DataPath.
		public static string persistentDataPath
		{
			get
			{
				if (s_dataPath == null)
					s_dataPath = Environment.GetEnvironmentVariable("GAME_DATA_DIR") ?? Path.Combine(AppContext.BaseDirectory, "SaveData");
				Directory.CreateDirectory(s_dataPath);
				return s_dataPath;
			}
		}
		public static void Quit() { Engine.QuitRequested = true; }
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
	}

	public static class Screen
	{
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public enum KeyCode { Escape }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	// Fed by the device through Engine.Key/Touch/Move/Release; state holds for one frame, then ages.
	public static class Input
	{
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		static bool b_touching;
		static Touch t_touch;

		internal static void Clear() { down.Clear(); up.Clear(); b_touching = false; }
		internal static void SetKey(KeyCode k, bool isDown) { (isDown ? down : up).Add(k); }
		internal static void SetTouch(TouchPhase phase, float x, float y)
		{
			if (phase != TouchPhase.Ended) t_touch.position = new Vector2(x, y);
			else if (!b_touching) return;
			t_touch.phase = phase;
			b_touching = true;
		}
		internal static void Age()
		{
			down.Clear(); up.Clear();
			if (!b_touching) return;
			if (t_touch.phase == TouchPhase.Ended) b_touching = false;
			else t_touch.phase = TouchPhase.Stationary;
		}

		public static bool GetKeyDown(KeyCode k) { return down.Contains(k); }
		public static bool GetKeyUp(KeyCode k) { return up.Contains(k); }
		public static int touchCount { get { return b_touching ? 1 : 0; } }
		/// <summary>
		/// The index is ignored; any index returns the one touch.
		/// </summary>
		public static Touch GetTouch(int index) { return t_touch; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && b_touching && t_touch.phase == TouchPhase.Began; }
		public static bool GetMouseButton(int button) { return button == 0 && b_touching; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && b_touching && t_touch.phase == TouchPhase.Ended; }
		public static Vector3 mousePosition { get { return t_touch.position; } }
	}

	// Saved as JSON in persistentDataPath/PlayerPrefs.json after every change.
	public static class PlayerPrefs
	{
		class Data { public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>(); public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>(); }
		static Data d;
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }
		internal static void Load() { d = File.Exists(FilePath) ? JsonSerializer.Deserialize<Data>(File.ReadAllText(FilePath)) : new Data(); }
		static Data D { get { if (d == null) Load(); return d; } }
		static void Save() { File.WriteAllText(FilePath, JsonSerializer.Serialize(D)); }

		public static int GetInt(string key, int defaultValue = 0) { int v; return D.Ints.TryGetValue(key, out v) ? v : defaultValue; }
		/// <summary>
		/// Every set rewrites the whole file at once, where Unity keeps changes in memory until
		/// PlayerPrefs.Save or quit.
		/// </summary>
		public static void SetInt(string key, int value) { D.Ints[key] = value; Save(); }
		public static string GetString(string key, string defaultValue = "") { string v; return D.Strings.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetString(string key, string value) { D.Strings[key] = value; Save(); }
		public static void DeleteAll() { d = new Data(); Save(); }
	}
}
