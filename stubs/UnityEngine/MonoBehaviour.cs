// Stand-in for the Unity engine's MonoBehaviour: messages called by name, coroutines and Invoke.
// The calls themselves are made by Runtime, the stand-in's frame loop.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Unlike Unity's MonoBehaviour, this has no Invoke, CancelInvoke or IsInvoking, and
	/// StopCoroutine takes only a name.
	/// </summary>
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, enableCalled;
		internal List<Coroutine> coroutines = new List<Coroutine>();

		internal override void OnCloned()
		{
			awoken = started = enableCalled = false;
			coroutines = new List<Coroutine>();
		}

		public static void print(object message) => Debug.Log(message);

		public Coroutine StartCoroutine(IEnumerator routine) => Runtime.StartCoroutine(this, routine, null);
		public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
		public Coroutine StartCoroutine(string methodName, object value)
		{
			object result = Runtime.Invoke(this, methodName, value, out bool found);
			if (!found) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			return result is IEnumerator e ? Runtime.StartCoroutine(this, e, methodName) : null;
		}
		public void StopCoroutine(string methodName) => coroutines.ForEach(c => { if (c.methodName == methodName) c.done = true; });
		public void StopAllCoroutines() => coroutines.ForEach(c => c.done = true);

		public void InvokeRepeating(string methodName, float time, float repeatRate) => Runtime.AddInvoke(this, methodName, time, repeatRate);
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal string methodName;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object waitingFor;
		internal float resumeAt;
		internal int frameStarted;
		internal bool done;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}


	/// <summary>
	/// Unity's version also has allowSceneActivation and priority; this one has only progress and
	/// isDone.
	/// </summary>
	public class AsyncOperation : YieldInstruction
	{
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
		internal int sceneIndex;
	}
}
