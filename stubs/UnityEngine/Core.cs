// Stand-in for the Unity engine's static services: Time, Application (legacy scene loading),
// Debug, PlayerPrefs (kept in a file), Input and Screen (fed by the host).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using StandIn;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; private set; }
		public static float time { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static float timeScale { get; set; } = 1f;
		internal static void Advance(float dt)
		{
			deltaTime = dt * timeScale;
			time += deltaTime;
			realtimeSinceStartup += dt;
		}
		internal static void Reset() { deltaTime = time = realtimeSinceStartup = 0f; timeScale = 1f; }
	}

	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer, LinuxEditor }

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName => Host.SceneName(loadedLevel);
		/// <summary>
		/// Settable here, and Android until a host sets it, unlike Unity, where it is read-only and
		/// reports the platform actually running.
		/// </summary>
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
		internal static bool quit;
		internal static readonly List<string> urls = new List<string>();

		public static void LoadLevel(int index) => Runtime.pendingScene = index;
		public static void LoadLevel(string name) => LoadLevel(Host.SceneIndex(name));
		public static AsyncOperation LoadLevelAsync(int index)
		{
			var op = new AsyncOperation { sceneIndex = index };
			Runtime.pendingAsync = op;
			return op;
		}
		public static AsyncOperation LoadLevelAsync(string name) => LoadLevelAsync(Host.SceneIndex(name));
		public static void Quit() { quit = true; Debug.Log("Application.Quit"); }
		public static void OpenURL(string url) { urls.Add(url); Debug.Log("OpenURL " + url); }
	}

	public static class Debug
	{
		internal static readonly List<string> lines = new List<string>();
		public static void Log(object message)
		{
			string s = message == null ? "Null" : message.ToString();
			lines.Add(s);
			Console.WriteLine(s);
		}
		/// <summary>
		/// Warnings go to the same list and console line as plain messages, with no warning or
		/// error marking, unlike Unity, which shows each level apart.
		/// </summary>
		public static void LogWarning(object message) => Log(message);
		public static void LogError(object message) => Log(message);
		public static void LogException(Exception e) { Host.errors.Add(e); Log(e.ToString()); }
		/// <summary>
		/// Every DrawRay and DrawLine overload has an empty body, so nothing is drawn or recorded,
		/// unlike Unity, which shows the lines in the scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
		public static void DrawLine(Vector3 start, Vector3 end) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
	}

	public static class PlayerPrefs
	{
		static string path = Path.Combine(Path.GetTempPath(), "standin-playerprefs.txt");
		static Dictionary<string, string> values;

		/// <summary>Where the values are kept, as the device keeps them; tests point it at their own file.</summary>
		public static string FilePath { get => path; set { path = value; values = null; } }

		static Dictionary<string, string> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, string>();
				if (File.Exists(path))
					foreach (string line in File.ReadAllLines(path))
					{
						int tab = line.IndexOf('\t');
						if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
					}
				return values;
			}
		}
		/// <summary>
		/// Every write rewrites the whole file at once, unlike Unity, which holds changes until
		/// Save or quit.
		/// </summary>
		static void Write(string key, string value)
		{
			Values[key] = value;
			File.WriteAllLines(path, values.Select(kv => kv.Key + "\t" + kv.Value));
		}
		public static int GetInt(string key) => Values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : 0;
		public static void SetInt(string key, int value) => Write(key, value.ToString());
		public static void DeleteKey(string key) { if (Values.Remove(key)) File.WriteAllLines(path, values.Select(kv => kv.Key + "\t" + kv.Value)); }
		public static void DeleteAll() { values = new Dictionary<string, string>(); File.Delete(path); }
	}

	public enum KeyCode
	{
		None, Backspace, Tab, Return, Escape, Space, LeftArrow, RightArrow, UpArrow, DownArrow,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		LeftShift, RightShift, LeftControl, RightControl, Mouse0, Mouse1, Mouse2
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
		public static bool GetKeyUp(KeyCode key) => up.Contains(key);
		public static bool GetMouseButtonDown(int button) => down.Contains(KeyCode.Mouse0 + button);
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0f;
		internal static void EndFrame() { down.Clear(); up.Clear(); }
		internal static void Reset() { held.Clear(); down.Clear(); up.Clear(); axes.Clear(); mousePosition = Vector3.zero; }
	}

	public static class Screen
	{
		/// <summary>
		/// Width and height can be set here and start at 800 by 480, unlike Unity, where they are
		/// read-only and come from the real screen.
		/// </summary>
		public static int width { get; set; } = 800;
		public static int height { get; set; } = 480;
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>The scripts only import this namespace; scene loading goes through Application.</summary>
	internal static class NamespaceMarker { }
}
