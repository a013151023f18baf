// Stand-in for the Unity engine: Application, Time, Debug, PlayerPrefs, Screen, Input and SystemInfo of a desktop without devices.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, OSXWebPlayer = 3, OSXDashboardPlayer = 4, WindowsWebPlayer = 5,
		WindowsEditor = 7, IPhonePlayer = 8, XBOX360 = 10, PS3 = 9, Android = 11, NaCl = 12, LinuxPlayer = 13, FlashPlayer = 15
	}
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum LogType { Error, Assert, Warning, Log, Exception }
	public enum ThreadPriority { Low = 0, BelowNormal = 1, Normal = 2, High = 4 }
	public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		internal static LogCallback logCallback;
		public static void RegisterLogCallback(LogCallback handler) { logCallback = handler; }

		static string root;
		/// <summary>The checkout: GAME_ROOT, or the first folder upward of the current one (or of the program) with Game.sln or Assets/.</summary>
		internal static string Root
		{
			get
			{
				if (root != null) return root;
				root = Environment.GetEnvironmentVariable("GAME_ROOT");
				foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
					for (string d = start; root == null && d != null; d = Path.GetDirectoryName(d))
						if (File.Exists(Path.Combine(d, "Game.sln")) || Directory.Exists(Path.Combine(d, "Assets"))) root = d;
				return root = root ?? Directory.GetCurrentDirectory();
			}
		}
		static string Folder(string path) { Directory.CreateDirectory(path); return path; }
		/// <summary>
		/// Always Root/Assets here; in Unity this is the Assets folder only in the editor, while a
		/// built player gives its own data folder.
		/// </summary>
		public static string dataPath { get { return Path.Combine(Root, "Assets"); } }
		public static string streamingAssetsPath { get { return Path.Combine(Root, "Assets", "StreamingAssets"); } }
		public static string persistentDataPath { get { return Folder(Path.Combine(Root, "persistent")); } }
		public static string temporaryCachePath { get { return Folder(Path.Combine(Root, "persistent", "cache")); } }
		/// <summary>
		/// Fixed to LinuxPlayer whatever the host is; Unity reports the platform it actually runs
		/// on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static bool isPlaying { get { return true; } }
		public static bool isEditor { get { return false; } }
		public static int targetFrameRate = 30;
		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
		public static string loadedLevelName = "";
		/// <summary>As in Unity the level loads at the end of the frame: the host's onLoadLevel builds it.</summary>
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		/// <summary>
		/// Goes the same way as LoadLevel here, while Unity's additive load keeps the objects of
		/// the levels already loaded.
		/// </summary>
		public static void LoadLevelAdditive(string name) { LoadLevel(name); }
		public static void Quit()
		{
			if (Engine.quit) return;
			foreach (MonoBehaviour b in Engine.behaviours.ToArray()) if (b.awoken) Engine.Call(b, "OnApplicationQuit", null);
			PlayerPrefs.Save();
			Engine.quit = true;
		}
	}

	public static class Time
	{
		static readonly System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		/// <summary>
		/// Unity smooths this over recent frames; here it is just the last frame's deltaTime.
		/// </summary>
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float unscaledTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1f;
		public static int frameCount { get; private set; }
		public static float realtimeSinceStartup { get { return (float)clock.Elapsed.TotalSeconds; } }
		/// <summary>
		/// Here this counts from the first frame; Unity restarts it at zero when a level loads.
		/// </summary>
		public static float timeSinceLevelLoad { get { return time; } }
		internal static void Advance(float dt)
		{
			frameCount++;
			unscaledDeltaTime = dt; unscaledTime += dt;
			deltaTime = dt * timeScale; time += deltaTime;
		}
	}

	public static class Debug
	{
		static void Write(object message, LogType type)
		{
			string text = message == null ? "Null" : message.ToString();
			(type == LogType.Log ? Console.Out : Console.Error).WriteLine(type == LogType.Log ? text : type + ": " + text);
			// as in Unity, the log callback hears the main thread's logs only
			if (Application.logCallback != null && (Engine.mainThread == null || Engine.mainThread == System.Threading.Thread.CurrentThread))
				Application.logCallback(text, type == LogType.Log ? "" : Environment.StackTrace, type);
		}
		public static void Log(object message) { Write(message, LogType.Log); }
		public static void Log(object message, Object context) { Write(message, LogType.Log); }
		public static void LogWarning(object message) { Write(message, LogType.Warning); }
		public static void LogWarning(object message, Object context) { Write(message, LogType.Warning); }
		public static void LogError(object message) { Write(message, LogType.Error); }
		public static void LogError(object message, Object context) { Write(message, LogType.Error); }
		public static void LogException(Exception e) { Write(e, LogType.Exception); }
		public static void LogException(Exception e, Object context) { Write(e, LogType.Exception); }
		public static void DrawLine(Vector3 a, Vector3 b) { }
		public static void DrawLine(Vector3 a, Vector3 b, Color c) { }
		public static bool isDebugBuild { get { return true; } }
	}

	/// <summary>Kept in persistentDataPath/PlayerPrefs.txt (key, type, value a line, tab-separated, escaped) and read back on start.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs;
		static string File_ { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }
		static Dictionary<string, object> Prefs
		{
			get
			{
				if (prefs != null) return prefs;
				prefs = new Dictionary<string, object>();
				if (File.Exists(File_))
					foreach (string line in File.ReadAllLines(File_))
					{
						string[] p = line.Split('\t');
						if (p.Length < 3) continue;
						string v = Uri.UnescapeDataString(p[2]);
						prefs[Uri.UnescapeDataString(p[0])] = p[1] == "i" ? int.Parse(v) : p[1] == "f" ? (object)float.Parse(v, System.Globalization.CultureInfo.InvariantCulture) : v;
					}
				return prefs;
			}
		}
		public static void Save()
		{
			if (prefs == null) return;
			var lines = new List<string>();
			foreach (var p in prefs)
				lines.Add(Uri.EscapeDataString(p.Key) + "\t" + (p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t"
					+ Uri.EscapeDataString(Convert.ToString(p.Value, System.Globalization.CultureInfo.InvariantCulture)));
			File.WriteAllLines(File_, lines);
		}
		/// <summary>
		/// Each set, and each DeleteKey or DeleteAll, rewrites the whole file at once, where Unity
		/// keeps changes in memory until Save or quit.
		/// </summary>
		static void Set(string key, object value) { Prefs[key] = value; Save(); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static int GetInt(string key, int defaultValue = 0) { object v; return Prefs.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0f) { object v; return Prefs.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { object v; return Prefs.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
		public static void DeleteKey(string key) { if (Prefs.Remove(key)) Save(); }
		public static void DeleteAll() { Prefs.Clear(); Save(); }
	}

	public static class Screen
	{
		/// <summary>The screen size: GAME_SCREEN ("1136x640") or SetResolution, 1136x640 by default.</summary>
		public static int width = Size(0), height = Size(1);
		static int Size(int i)
		{
			string s = Environment.GetEnvironmentVariable("GAME_SCREEN");
			string[] p = (string.IsNullOrEmpty(s) ? "1136x640" : s).Split('x');
			return int.Parse(p[i]);
		}
		/// <summary>
		/// Takes effect at once here; Unity applies a resolution change at the end of the current
		/// frame.
		/// </summary>
		public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; }
		public static int sleepTimeout = SleepTimeout.SystemSetting;
		/// <summary>
		/// Always 96 here; Unity reports the display's DPI, or 0 when it cannot tell.
		/// </summary>
		public static float dpi { get { return 96f; } }
	}

	public enum KeyCode { None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32, Menu = 319 }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch
	{
		public int fingerId;
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	/// <summary>No touches and no keys unless the host feeds them: mousePosition, PressKey and SetMouseButton.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static readonly bool[] held = new bool[3], down = new bool[3], up = new bool[3];
		public static void PressKey(KeyCode key) { keysDown.Add(key); }
		public static void SetMouseButton(int button, bool pressed)
		{
			if (held[button] == pressed) return;
			held[button] = pressed;
			(pressed ? down : up)[button] = true;
		}
		internal static void EndFrame() { keysDown.Clear(); Array.Clear(down, 0, 3); Array.Clear(up, 0, 3); }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		/// <summary>
		/// True only while the key from PressKey is in the set that EndFrame clears, the same as
		/// GetKeyDown; Unity's GetKey stays true as long as the key is held.
		/// </summary>
		public static bool GetKey(KeyCode key) { return keysDown.Contains(key); }
		/// <summary>
		/// Always false here; Unity reports true in the frame a key is released.
		/// </summary>
		public static bool GetKeyUp(KeyCode key) { return false; }
		public static bool GetMouseButton(int button) { return held[button]; }
		public static bool GetMouseButtonDown(int button) { return down[button]; }
		public static bool GetMouseButtonUp(int button) { return up[button]; }
		public static int touchCount { get { return 0; } }
		public static Touch[] touches { get { return new Touch[0]; } }
		public static Touch GetTouch(int index) { throw new ArgumentOutOfRangeException("index"); }
		public static bool multiTouchEnabled = true;
		/// <summary>
		/// Returns 0 for every name here, even one with no axis set up, where Unity throws an
		/// ArgumentException.
		/// </summary>
		public static float GetAxis(string axisName) { return 0f; }
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier { get { return Environment.MachineName.ToLowerInvariant() + "-" + Environment.UserName; } }
		public static string deviceModel { get { return "PC"; } }
		public static string deviceName { get { return Environment.MachineName; } }
		public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
		/// <summary>
		/// Fixed here; Unity gives the processor name the system reports.
		/// </summary>
		public static string processorType { get { return "x86_64"; } }
		public static int processorCount { get { return Environment.ProcessorCount; } }
		public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20); } }
		public static string graphicsDeviceName { get { return "Null Device"; } }
		public static string graphicsDeviceVersion { get { return "NULL 1.0"; } }
		public static int graphicsMemorySize { get { return 0; } }
	}
}
