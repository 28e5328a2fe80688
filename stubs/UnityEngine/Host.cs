// The host side of the engine stand-in: what the example and the tests use to do the engine's
// part. It builds scenes, steps frames, feeds input and reads back what the engine recorded.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace StandIn
{
	public static class Host
	{
		internal static readonly Dictionary<int, string> sceneNames = new Dictionary<int, string>();
		internal static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
		internal static readonly List<Exception> errors = new List<Exception>();

		/// <summary>Destroys every object and puts the engine back as it starts; the game's own statics stay.</summary>
		public static void Reset()
		{
			Runtime.Reset();
			Time.Reset();
			UnityEngine.Input.Reset();
			GUI.Reset();
			Physics.Reset();
			Application.loadedLevel = 0;
			Application.platform = RuntimePlatform.Android;
			Application.quit = false;
			Application.urls.Clear();
			Handheld.vibrations = 0;
			AndroidJavaObject.Calls.Clear();
			Gizmos.Lines.Clear();
			ChartboostSDK.Chartboost.Calls.Clear();
			AudioListener.volume = 1f;
			Screen.width = 800; Screen.height = 480;
			Debug.lines.Clear();
			errors.Clear();
			sceneNames.Clear();
			builders.Clear();
			foreach (Action reset in Resets) reset();
		}

		/// <summary>Stand-ins built with the game (the ad SDK) register what they record here so that Reset clears it too.</summary>
		public static readonly List<Action> Resets = new List<Action>();

		// ---- scenes ----
		public static void Scene(int index, string name, Action builder = null)
		{
			sceneNames[index] = name;
			if (builder != null) builders[index] = builder;
		}
		internal static string SceneName(int index) => sceneNames.TryGetValue(index, out string n) ? n : "";
		internal static int SceneIndex(string name)
		{
			foreach (var kv in sceneNames) if (kv.Value == name) return kv.Key;
			Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
			return Application.loadedLevel;
		}
		/// <summary>Loads a scene now: the old objects go and the scene's builder makes the new ones.</summary>
		public static void Load(int index) => Runtime.LoadScene(index);
		/// <summary>Makes objects as a loaded scene holds them: Awake and OnEnable run once all are made.</summary>
		public static void Build(Action builder)
		{
			Runtime.building++;
			try { builder(); }
			finally { Runtime.EndBuild(); }
		}
		/// <summary>An object outside the scene, as a prefab asset is: its scripts do not run.</summary>
		public static GameObject Prefab(string name, params Type[] components)
		{
			var g = new GameObject(name) { prefab = true };
			foreach (Type t in components) g.AddComponent(t);
			return g;
		}

		// ---- frames ----
		public const float FrameTime = 1f / 60f;
		public static void Step(int frames = 1)
		{
			for (int i = 0; i < frames; i++) Runtime.Step(FrameTime);
		}
		public static void Run(float seconds) => Step((int)Math.Ceiling(seconds / FrameTime - 1e-4));
		/// <summary>Steps until the condition holds, for at most the given seconds; true if it held.</summary>
		public static bool RunUntil(Func<bool> condition, float maxSeconds = 30f)
		{
			for (float t = 0; t < maxSeconds; t += FrameTime)
			{
				if (condition()) return true;
				Step();
			}
			return condition();
		}

		// ---- input, applied to the next frame ----
		public static void KeyDown(KeyCode key) { UnityEngine.Input.held.Add(key); UnityEngine.Input.down.Add(key); }
		public static void KeyUp(KeyCode key) { UnityEngine.Input.held.Remove(key); UnityEngine.Input.up.Add(key); }
		public static void Key(KeyCode key) { KeyDown(key); Step(); KeyUp(key); }
		public static void MousePosition(Vector2 screen) => UnityEngine.Input.mousePosition = screen;
		public static void Axis(string name, float value) => UnityEngine.Input.axes[name] = value;
		/// <summary>A click at a screen position (origin bottom left): button 0 goes down for the next frame, then up.</summary>
		public static void Click(Vector2 screen)
		{
			MousePosition(screen);
			KeyDown(KeyCode.Mouse0);
			GUI.click = new Vector2(screen.x, Screen.height - screen.y);
			Step();
			KeyUp(KeyCode.Mouse0);
			GUI.click = null;
		}
		/// <summary>The screen point where a world point is seen by the main camera.</summary>
		public static Vector2 ScreenPoint(Vector3 world) => Camera.main.WorldToScreenPoint(world);

		// ---- records ----
		public static IReadOnlyList<string> Log => Debug.lines;
		public static IReadOnlyList<Exception> Errors => errors;
		public static IReadOnlyList<string> OpenedUrls => Application.urls;
		public static bool QuitRequested => Application.quit;
		public static int Vibrations => Handheld.vibrations;
		public static IEnumerable<GameObject> Objects => Runtime.SceneObjects();
	}
}
