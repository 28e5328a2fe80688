// Stand-in for the Unity engine's animation and audio: Animator keeps its current state, bools
// and triggers and advances the state's normalized time; the legacy Animation keeps the clip it
// plays; AudioSource keeps what it plays. Nothing is animated or heard.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
		internal string state, tag;
		public float normalizedTime { get; internal set; }
		public float length { get; internal set; }
		public bool IsName(string name) => state == name;
		public bool IsTag(string tag) => this.tag == tag;
	}

	public class RuntimeAnimatorController : Object { }

	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		Dictionary<string, float> floats = new Dictionary<string, float>();
		HashSet<string> triggers = new HashSet<string>();
		/// <summary>Which tag each state carries, and how long it lasts: data of the scene, set by the host.</summary>
		public Dictionary<string, string> StateTags = new Dictionary<string, string>();
		public Dictionary<string, float> StateLengths = new Dictionary<string, float>();
		public string CurrentState { get; private set; } = "";
		float stateTime;
		public float speed = 1f;
		public RuntimeAnimatorController runtimeAnimatorController;
		public bool applyRootMotion;

		internal override void OnCloned()
		{
			bools = new Dictionary<string, bool>(bools); floats = new Dictionary<string, float>(floats);
			triggers = new HashSet<string>(triggers);
			StateTags = new Dictionary<string, string>(StateTags); StateLengths = new Dictionary<string, float>(StateLengths);
		}

		float Length => StateLengths.TryGetValue(CurrentState, out float l) ? l : 1f;
		public void Play(string stateName) => Play(stateName, -1, 0f);
		public void Play(string stateName, int layer) => Play(stateName, layer, 0f);
		public void Play(string stateName, int layer, float normalizedTime)
		{
			CurrentState = stateName;
			stateTime = normalizedTime * Length;
		}
		public void CrossFade(string stateName, float transitionDuration) => Play(stateName);
		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
		public void SetFloat(string name, float value) => floats[name] = value;
		public float GetFloat(string name) => floats.TryGetValue(name, out float v) ? v : 0f;
		public void SetInteger(string name, int value) => floats[name] = value;
		public void SetTrigger(string name) => triggers.Add(name);
		public void ResetTrigger(string name) => triggers.Remove(name);
		public bool IsTriggerSet(string name) => triggers.Contains(name);
		public void Update(float deltaTime) => stateTime += deltaTime * speed;
		internal override void EngineUpdate() => Update(Time.deltaTime);
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo
		{
			state = CurrentState,
			tag = StateTags.TryGetValue(CurrentState, out string t) ? t : "",
			normalizedTime = stateTime / Length,
			length = Length,
		};
	}

	public class AnimationClip : Object { public float length = 1f; }

	public class Animation : Behaviour
	{
		public AnimationClip clip;
		public string CurrentClip { get; private set; }
		public bool isPlaying => CurrentClip != null;
		public bool Play() { CurrentClip = clip != null ? clip.name : ""; return true; }
		public bool Play(string animation) { CurrentClip = animation; return true; }
		public void CrossFade(string animation) => Play(animation);
		public void CrossFade(string animation, float fadeLength) => Play(animation);
		public void Stop() => CurrentClip = null;
		public void Stop(string name) { if (CurrentClip == name) CurrentClip = null; }
		public bool IsPlaying(string name) => CurrentClip == name;
	}

	public class AudioClip : Object
	{
		public float length = 1f;
		public AudioClip() { }
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f, pitch = 1f;
		public bool loop, playOnAwake = true, mute;
		public bool isPlaying { get; private set; }
		/// <summary>The clips played one-shot, in order.</summary>
		public List<AudioClip> OneShots = new List<AudioClip>();
		internal override void OnCloned() { OneShots = new List<AudioClip>(); }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) => OneShots.Add(clip);
		public void PlayOneShot(AudioClip clip, float volumeScale) => OneShots.Add(clip);
	}

	public static class AudioListener
	{
		public static float volume { get; set; } = 1f;
		public static bool pause { get; set; }
	}
}

namespace UnityEngine.Audio
{
	public class AudioMixerSnapshot : Object
	{
		/// <summary>The snapshot most recently transitioned to.</summary>
		public static AudioMixerSnapshot Current { get; private set; }
		public void TransitionTo(float timeToReach) { Current = this; }
	}
	public class AudioMixer : Object { }
}

namespace UnityEngine.AI
{
	/// <summary>Moves its object straight toward the destination at its speed and stops within stoppingDistance.</summary>
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f, stoppingDistance, angularSpeed = 120f, acceleration = 8f;
		public bool isStopped, updateRotation = true;
		public Vector3 destination { get; set; }
		public bool hasPath { get; private set; }
		public float remainingDistance => hasPath ? Vector3.Distance(transform.position, destination) : 0f;
		public Vector3 velocity { get; private set; }
		public bool SetDestination(Vector3 target) { destination = target; hasPath = true; return true; }
		public void Stop() => isStopped = true;
		public void Resume() => isStopped = false;
		public void ResetPath() => hasPath = false;
		internal override void EngineUpdate()
		{
			velocity = Vector3.zero;
			if (!hasPath || isStopped) return;
			Vector3 to = destination - transform.position;
			if (to.magnitude <= stoppingDistance) return;
			Vector3 next = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
			if ((destination - next).magnitude < stoppingDistance) next = destination - to.normalized * stoppingDistance;
			velocity = (next - transform.position) / Mathf.Max(Time.deltaTime, 1e-6f);
			if (updateRotation && new Vector3(to.x, 0, to.z).magnitude > 1e-4f) transform.rotation = Quaternion.LookRotation(new Vector3(to.x, 0, to.z));
			transform.position = next;
		}
	}
}
