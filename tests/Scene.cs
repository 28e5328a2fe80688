// The test host's helpers: each test starts from a reset engine with its own saved values, and
// builds the few objects its job looks up.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using StandIn;
using UnityEngine;
using Xunit;

/// <summary>Stands for the camera rig's script: records the messages the scripts send it.</summary>
public class CamRig : MonoBehaviour
{
	public readonly List<string> Got = new List<string>();
	void SetTar() => Got.Add("SetTar");
	void SetTar2() => Got.Add("SetTar2");
	void SetTar3() => Got.Add("SetTar3");
	void f_herofly() => Got.Add("f_herofly");
	void f_herostart() => Got.Add("f_herostart");
	void Destiantion1Cam() => Got.Add("Destiantion1Cam");
	void Destiantion2Cam() => Got.Add("Destiantion2Cam");
}

public abstract class SceneTest : IDisposable
{
	protected SceneTest()
	{
		Host.Reset();
		PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");
	}

	public void Dispose()
	{
		PlayerPrefs.DeleteAll();
		Host.Reset();
	}

	/// <summary>A scene object; with a parent it becomes its child, in order.</summary>
	protected static GameObject Obj(string name, GameObject parent = null, string tag = null)
	{
		var g = new GameObject(name);
		if (tag != null) g.tag = tag;
		if (parent != null) g.transform.SetParent(parent.transform, false);
		return g;
	}

	protected static T Add<T>(GameObject g) where T : Component => g.AddComponent<T>();

	/// <summary>Builds as a loaded scene is built: Awake and OnEnable run once everything is made.</summary>
	protected static void Build(Action builder) => Host.Build(builder);

	protected static GameObject At(string name, Vector3 position, GameObject parent = null, string tag = null)
	{
		GameObject g = Obj(name, parent, tag);
		g.transform.position = position;
		return g;
	}

	/// <summary>A box collider of the given size at a position; a trigger or with a kinematic rigidbody when asked.</summary>
	protected static GameObject Box(string name, Vector3 position, string tag = null, float size = 1, bool trigger = false, GameObject parent = null, bool rigid = false)
	{
		GameObject g = At(name, position, parent, tag);
		var c = Add<BoxCollider>(g);
		c.size = Vector3.one * size;
		c.isTrigger = trigger;
		if (rigid) Add<Rigidbody>(g).isKinematic = true;
		return g;
	}

	protected static void Near(Vector3 expected, Vector3 actual, string because = "", float tolerance = 0.01f) =>
		Assert.True((expected - actual).magnitude < tolerance, $"{because} expected {expected}, got {actual}");

	protected static GameObject[] Clones(string name) => Host.Objects.Where(g => g.name == name + "(Clone)").ToArray();
	protected static Animator Anim(GameObject g) => g.GetComponent<Animator>();
	/// <summary>The material of part i of the parts child 0 holds.</summary>
	protected static Material Part(GameObject g, int i) => g.transform.GetChild(0).GetChild(i).GetComponent<Renderer>().material;
	protected static GameObject Get(object s, string field) => (GameObject)s.GetType().GetField(field).GetValue(s);
	/// <summary>How many coroutines the script has started that have not ended.</summary>
	protected static int Running(MonoBehaviour s) =>
		((System.Collections.ICollection)typeof(MonoBehaviour).GetField("coroutines", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(s)).Count;

	/// <summary>Runs offFor seconds and finds the object still off, then onAfter more and finds it on.</summary>
	protected static void ShowsAfter(GameObject g, float offFor, float onAfter, string because = "")
	{
		Host.Run(offFor);
		Assert.False(g.activeSelf, $"{because} {g.name} should be off");
		Host.Run(onAfter);
		Assert.True(g.activeSelf, $"{because} {g.name} should be on");
	}

	/// <summary>Adds the script and gives each unset public GameObject, AudioClip and Material field one named after it:
	/// the GameObject from make, with the parts added.</summary>
	protected static MonoBehaviour Script(GameObject g, Type type, Func<string, GameObject> make, params Type[] parts)
	{
		var s = (MonoBehaviour)g.AddComponent(type);
		foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
			if (f.GetValue(s) == null)
				f.SetValue(s, f.FieldType == typeof(GameObject) ? With(make(f.Name), parts) : f.FieldType == typeof(AudioClip) ? new AudioClip(f.Name)
					: f.FieldType == typeof(Material) ? new Material(f.Name) : null);
		return s;
	}
	protected static MonoBehaviour Script(GameObject g, Type type, params Type[] parts) => Script(g, type, name => Obj(name), parts);
	protected static T Script<T>(GameObject g, params Type[] parts) where T : MonoBehaviour => (T)Script(g, typeof(T), parts);
	protected static T Script<T>(GameObject g, Func<string, GameObject> make) where T : MonoBehaviour => (T)Script(g, typeof(T), make);

	static GameObject With(GameObject g, Type[] parts)
	{
		foreach (Type p in parts) g.AddComponent(p);
		return g;
	}

	/// <summary>The MainCamera (Camera, GameDialogs) with the end, pause and loading panels hidden.</summary>
	protected static GameDialogs Dialogs(Func<string, GameObject> make = null)
	{
		GameObject cam = Obj("Main Camera", null, "MainCamera");
		Add<Camera>(cam);
		var d = Script<GameDialogs>(cam, make ?? (name => Obj(name)));
		foreach (GameObject p in new[] { d.success, d.failed, d.timesup, d.paused, d.allBG, d.loading }) p.SetActive(false);
		return d;
	}
}
