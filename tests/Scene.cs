// The test host's helpers: each test starts from a reset engine with its own saved values, and
// builds the few objects its job looks up.
using System;
using System.IO;
using StandIn;
using UnityEngine;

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
}
