// The stand-in's frame loop (it does the engine's part): object registry, Awake/OnEnable/Start,
// FixedUpdate, physics events, Update, coroutines, Invoke, LateUpdate, OnGUI, destruction and
// scene loading. The host drives it through Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using StandIn;

namespace UnityEngine
{
	internal static class Runtime
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> pendingAwake = new List<MonoBehaviour>();
		static readonly List<(Object obj, float at)> destroyQueue = new List<(Object, float)>();
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static int building;
		internal static int frame;
		internal static int? pendingScene;
		internal static AsyncOperation pendingAsync;

		class Invocation { public MonoBehaviour mb; public string name; public float at, rate; }

		internal static void Reset()
		{
			foreach (GameObject g in objects.Where(g => g.transform.parent == null).ToArray()) DestroyNow(g);
			foreach (GameObject g in objects.ToArray()) g.destroyed = true;
			objects.Clear(); pendingAwake.Clear(); destroyQueue.Clear(); invokes.Clear();
			building = 0; frame = 0; pendingScene = null; pendingAsync = null;
		}

		internal static void Register(GameObject g) => objects.Add(g);
		internal static IEnumerable<GameObject> SceneObjects() => objects.ToArray().Where(g => !g.destroyed && !g.IsPrefab);
		internal static IEnumerable<MonoBehaviour> Behaviours() =>
			SceneObjects().SelectMany(g => g.components.ToArray()).OfType<MonoBehaviour>().Where(m => !m.destroyed);

		// ---- messages ----
		internal static MethodInfo Method(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
			for (Type t = type; t != null && m == null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderBy(x => x.GetParameters().Length).FirstOrDefault();
			return methods[(type, name)] = m;
		}

		/// <summary>Calls a method by name as the engine does; an exception is logged, not thrown.</summary>
		internal static object Invoke(Component c, string name, object arg, out bool found)
		{
			MethodInfo m = Method(c.GetType(), name);
			found = m != null;
			if (m == null) return null;
			try
			{
				object[] args = m.GetParameters().Length == 0 ? null : new[] { arg };
				return m.Invoke(c, args);
			}
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
		}

		internal static void Call(MonoBehaviour mb, string name, object arg = null)
		{
			object r = Invoke(mb, name, arg, out bool found);
			if (r is IEnumerator e && !mb.destroyed) StartCoroutine(mb, e, name);
		}

		internal static bool SendMessage(GameObject g, string name, object arg, bool requireReceiver)
		{
			bool any = false;
			if (g.activeInHierarchy)
				foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToArray())
					if (!mb.destroyed && Method(mb.GetType(), name) != null) { any = true; Call(mb, name, arg); }
			if (!any && requireReceiver)
				Debug.Log("SendMessage " + name + " has no receiver!");
			return any;
		}

		internal static void SendMessageUpwards(GameObject g, string name)
		{
			bool any = false;
			for (Transform t = g.transform; t != null; t = t.parent)
				any |= SendMessage(t.gameObject, name, null, false);
			if (!any) Debug.Log("SendMessage " + name + " has no receiver!");
		}

		// ---- lifecycle ----
		internal static void ComponentAdded(Component c)
		{
			if (!(c is MonoBehaviour mb) || c.gameObject.IsPrefab) return;
			if (building > 0) pendingAwake.Add(mb);
			else if (c.gameObject.activeInHierarchy) Wake(mb);
		}

		static void Wake(MonoBehaviour mb)
		{
			if (mb.destroyed || mb.gameObject.IsPrefab) return;
			if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
			if (mb.enabled && !mb.enableCalled && mb.gameObject.activeInHierarchy) { mb.enableCalled = true; Call(mb, "OnEnable"); }
		}

		static void Sleep(MonoBehaviour mb)
		{
			if (!mb.enableCalled) return;
			mb.enableCalled = false;
			Call(mb, "OnDisable");
		}

		internal static void EndBuild()
		{
			if (--building > 0) return;
			MonoBehaviour[] list = pendingAwake.ToArray();
			pendingAwake.Clear();
			foreach (MonoBehaviour mb in list) if (mb.gameObject.activeInHierarchy) Wake(mb);
		}

		internal static void EnabledChanged(MonoBehaviour mb)
		{
			if (!mb.awoken || !mb.gameObject.activeInHierarchy) return;
			if (mb.enabled) Wake(mb); else Sleep(mb);
		}

		internal static void ActivationChanged(GameObject g, bool active)
		{
			if (building > 0 || g.IsPrefab) return;
			foreach (GameObject o in g.Subtree(true).Where(o => o.activeInHierarchy == active).ToArray())
				foreach (MonoBehaviour mb in o.components.OfType<MonoBehaviour>().ToArray())
				{
					if (active) Wake(mb);
					else { Sleep(mb); mb.StopAllCoroutines(); }
				}
		}

		// ---- destruction ----
		internal static void Destroy(Object obj, float t)
		{
			if (ReferenceEquals(obj, null)) return;
			destroyQueue.Add((obj, Time.time + t));
		}

		internal static void DestroyNow(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed) return;
			if (obj is GameObject g)
			{
				foreach (GameObject o in g.Subtree(true).Reverse().ToArray())
				{
					foreach (Component c in o.components.ToArray()) DestroyComponent(c);
					o.destroyed = true;
					objects.Remove(o);
				}
				g.transform.parent?.children.Remove(g.transform);
			}
			else if (obj is Component c)
			{
				if (c is Transform) { DestroyNow(c.gameObject); return; }
				DestroyComponent(c);
				c.gameObject.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		static void DestroyComponent(Component c)
		{
			if (c is MonoBehaviour mb)
			{
				Sleep(mb);
				mb.StopAllCoroutines();
				if (mb.awoken) Call(mb, "OnDestroy");
			}
			c.destroyed = true;
		}

		// ---- instantiation ----
		internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			if (source == null) throw new ArgumentException("The Object you want to instantiate is null.");
			var map = new Dictionary<Object, Object>();
			building++;
			GameObject clone = Clone(source, map, null);
			clone.name = source.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			foreach (Component c in map.Values.OfType<Component>())
				foreach (FieldInfo f in Fields(c.GetType()))
					f.SetValue(c, Remap(f.GetValue(c), map));
			EndBuild();
			return original is GameObject ? clone : map[original];
		}

		static GameObject Clone(GameObject source, Dictionary<Object, Object> map, Transform parent)
		{
			var g = source.transform is RectTransform ? new GameObject(source.name, typeof(RectTransform)) : new GameObject(source.name);
			g.tag = source.tag; g.layer = source.layer;
			g.activeSelfValue = source.activeSelfValue;
			map[source] = g;
			Transform t = g.transform;
			map[source.transform] = t;
			t.localPosition = source.transform.localPosition; t.localRotation = source.transform.localRotation; t.localScale = source.transform.localScale;
			if (parent != null) t.SetParent(parent, false);
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				var copy = (Component)c.GetType().GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, null);
				copy.NewId();
				copy.OnCloned();
				g.Attach(copy);
				map[c] = copy;
				Runtime.ComponentAdded(copy);
			}
			foreach (Transform child in source.transform.children) Clone(child.gameObject, map, t);
			return g;
		}

		static IEnumerable<FieldInfo> Fields(Type type)
		{
			for (Type t = type; t != null && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (typeof(Object).IsAssignableFrom(f.FieldType) || (f.FieldType.IsArray && typeof(Object).IsAssignableFrom(f.FieldType.GetElementType())))
						yield return f;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out Object n) ? n : o;
			if (value is Array a)
			{
				var copy = (Array)a.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			return value;
		}

		// ---- coroutines and invokes ----
		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string name)
		{
			if (!mb.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { owner = mb, methodName = name, frameStarted = frame };
			co.stack.Push(routine);
			mb.coroutines.Add(co);
			Advance(co);
			return co;
		}

		static bool Ready(Coroutine co)
		{
			switch (co.waitingFor)
			{
				case WaitForSeconds _: return Time.time >= co.resumeAt;
				case AsyncOperation op: return op.isDone;
				case Coroutine other: return other.done;
				default: return true;
			}
		}

		static void Advance(Coroutine co)
		{
			while (!co.done)
			{
				IEnumerator top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); more = false; co.stack.Clear(); }
				if (!more)
				{
					if (co.stack.Count > 0) co.stack.Pop();
					if (co.stack.Count == 0) co.done = true;
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
				co.waitingFor = y;
				if (y is WaitForSeconds w) co.resumeAt = Time.time + w.seconds;
				return;
			}
		}

		static void RunCoroutines(MonoBehaviour[] all)
		{
			foreach (MonoBehaviour mb in all)
			{
				foreach (Coroutine co in mb.coroutines.ToArray())
				{
					if (mb.destroyed || !mb.gameObject.activeInHierarchy) co.done = true;
					if (!co.done && co.frameStarted < frame && Ready(co)) Advance(co);
				}
				mb.coroutines.RemoveAll(c => c.done);
			}
		}

		internal static void AddInvoke(MonoBehaviour mb, string name, float time, float rate) =>
			invokes.Add(new Invocation { mb = mb, name = name, at = Time.time + time, rate = rate });

		static void RunInvokes()
		{
			foreach (Invocation i in invokes.ToArray())
			{
				if (i.mb.destroyed) { invokes.Remove(i); continue; }
				if (Time.time < i.at || !i.mb.gameObject.activeInHierarchy) continue;
				i.at += Math.Max(i.rate, 1e-4f);
				Call(i.mb, i.name);
			}
		}

		// ---- the frame ----
		static bool Live(MonoBehaviour mb) => !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy && !mb.gameObject.IsPrefab;

		internal static void Step(float dt)
		{
			frame++;
			Time.Advance(dt);
			foreach (MonoBehaviour mb in Behaviours().ToArray())
				if (Live(mb) && mb.awoken && !mb.started) { mb.started = true; Call(mb, "Start"); }
			if (Input.GetMouseButtonDown(0)) Physics.MouseDown(Input.mousePosition);
			// Components made later in this frame have not started, so one list serves the whole frame.
			MonoBehaviour[] all = Behaviours().ToArray();
			// FixedUpdate runs exactly once per Step, whatever dt is. Unity runs it zero or more
			// times per frame at its fixed timestep.
			foreach (MonoBehaviour mb in all) if (Live(mb) && mb.started) Call(mb, "FixedUpdate");
			// Overlaps are found from positions before this frame's Rigidbody moves, which happen
			// later, in EngineUpdate. Unity moves bodies in its physics step right after
			// FixedUpdate.
			Physics.Simulate();
			foreach (MonoBehaviour mb in all) if (Live(mb) && mb.started) Call(mb, "Update");
			RunInvokes();
			RunCoroutines(all);
			foreach (Component c in SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.ToArray()).ToArray())
				if (!c.destroyed && (!(c is Behaviour b) || b.enabled)) c.EngineUpdate();
			foreach (MonoBehaviour mb in all) if (Live(mb) && mb.started) Call(mb, "LateUpdate");
			GUI.BeginFrame();
			foreach (MonoBehaviour mb in all) if (Live(mb) && mb.started) Call(mb, "OnGUI");
			EndFrame();
		}

		static void EndFrame()
		{
			foreach (var d in destroyQueue.ToArray())
				if (d.at <= Time.time) { destroyQueue.Remove(d); DestroyNow(d.obj); }
			if (pendingAsync != null && pendingScene == null)
			{
				AsyncOperation op = pendingAsync;
				// Progress climbs 0.3 per frame: 0 → 0.3 → 0.6 → 0.9. The scene loads at the end
				// of the next frame. Unity's progress instead follows the real loading.
				if (op.progress < 0.9f) op.progress = Math.Min(0.9f, op.progress + 0.3f);
				else pendingScene = op.sceneIndex;
			}
			if (pendingScene.HasValue) LoadScene(pendingScene.Value);
			Input.EndFrame();
		}

		internal static void LoadScene(int index)
		{
			pendingScene = null;
			AsyncOperation op = pendingAsync;
			pendingAsync = null;
			foreach (GameObject g in SceneObjects().Where(g => g.transform.parent == null).ToArray()) DestroyNow(g);
			destroyQueue.Clear();
			invokes.RemoveAll(i => i.mb.destroyed);
			Application.loadedLevel = index;
			Debug.Log("Loaded scene " + index + " \"" + Application.loadedLevelName + "\"");
			if (Host.builders.TryGetValue(index, out Action build)) Host.Build(build);
			if (op != null) { op.progress = 1f; op.isDone = true; }
		}
	}
}
