// Stands in for the engine's static services: Debug, Application, Time, Screen, Input, Random, PlayerPrefs, SystemInfo, Physics, Network, iPhoneUtils.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Application
	{
		/// <summary>The platform the client believes it runs on (a setting of the stand-in).</summary>
		public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;
		public static string loadedLevelName { get; internal set; } = "";
		public static int loadedLevel { get; internal set; }
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static int targetFrameRate { get; set; } = -1;
		public static string persistentDataPath { get { string s = Path.GetFullPath("persistent"); Directory.CreateDirectory(s); return s; } }
		public static void LoadLevel(string name) { Stage.szPendingLevel = name; }
		public static void LoadLevelAsync(string name) { Stage.szPendingLevel = name; }
		public static void Quit() { Debug.Log("[quit]"); Stage.Broadcast("OnApplicationQuit"); PlayerPrefs.Save(); Stage.QuitAsked = true; }
		public static void OpenURL(string url) { Ask("OpenURL " + url); }
		public static void ExternalCall(string function, params object[] args) { Ask("ExternalCall " + function + "(" + string.Join(", ", args ?? new object[0]) + ")"); }
		public static void ExternalEval(string script) { Ask("ExternalEval " + script); }
		internal static void Ask(string what) { Stage.Requests.Add(what); Console.WriteLine("[asked] " + what); }
	}

	public static class Time
	{
		static readonly Stopwatch clock = Stopwatch.StartNew();
		static double dLast;
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float realtimeSinceStartup { get { return (float)clock.Elapsed.TotalSeconds; } }
		internal static void Tick()
		{
			double now = clock.Elapsed.TotalSeconds;
			deltaTime = (float)Math.Min(now - dLast, 0.3333);
			dLast = now; time += deltaTime;
		}
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1280;
		public static int height { get; private set; } = 720;
		public static int sleepTimeout { get; set; }
		public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; }
	}

	public static class Input
	{
		public static Vector3 mousePosition { get; set; }
		public static bool GetKeyDown(KeyCode key) { return Stage.keysNow.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return Stage.keysNow.Contains(key); }
		public static bool GetMouseButton(int button) { return false; }
	}

	public static class Random
	{
		static readonly System.Random rnd = new System.Random();
		public static int Range(int min, int max) { return max <= min ? min : rnd.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)rnd.NextDouble() * (max - min); }
	}

	public static class PlayerPrefs
	{
		const string FILE = "PlayerPrefs.txt";
		static readonly Dictionary<string, string> prefs = Load();
		static Dictionary<string, string> Load()
		{
			Dictionary<string, string> d = new Dictionary<string, string>();
			if (File.Exists(FILE))
				foreach (string l in File.ReadAllLines(FILE)) { int i = l.IndexOf('\t'); if (i > 0) d[l.Substring(0, i)] = l.Substring(i + 1).Replace("\\n", "\n"); }
			return d;
		}
		public static void Save() { File.WriteAllLines(FILE, prefs.Select(kv => kv.Key + "\t" + kv.Value.Replace("\n", "\\n"))); }
		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static void DeleteKey(string key) { prefs.Remove(key); }
		public static void DeleteAll() { prefs.Clear(); }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string def) { return prefs.TryGetValue(key, out string v) ? v : def; }
		public static void SetString(string key, string value) { prefs[key] = value ?? ""; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int def) { return prefs.TryGetValue(key, out string v) && int.TryParse(v, out int n) ? n : def; }
		public static void SetInt(string key, int value) { prefs[key] = value.ToString(); }
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier { get { return Environment.MachineName.Aggregate(17u, (h, c) => h * 31 + c).ToString("x8") + "-standin"; } }
	}

	public static class Physics
	{
		public static RaycastHit[] RaycastAll(Ray ray) { return new RaycastHit[0]; }
	}

	public struct NetworkPlayer
	{
		public string ipAddress { get { return "127.0.0.1"; } }
	}

	public static class Network
	{
		public static NetworkPlayer player { get { return new NetworkPlayer(); } }
	}

	public static class iPhoneUtils
	{
		public static void Vibrate() { Application.Ask("Vibrate"); }
	}
}
