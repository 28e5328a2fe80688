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
		public bool IsName(string name) => state == name;
		public bool IsTag(string tag) => this.tag == tag;
	}

	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		HashSet<string> triggers = new HashSet<string>();
		/// <summary>Which tag each state carries, and how long it lasts: data of the scene, set by the host.</summary>
		public Dictionary<string, string> StateTags = new Dictionary<string, string>();
		public string CurrentState { get; private set; } = "";
		float stateTime;

		internal override void OnCloned()
		{
			bools = new Dictionary<string, bool>(bools);
			triggers = new HashSet<string>(triggers);
			StateTags = new Dictionary<string, string>(StateTags);
		}

		public void Play(string stateName) => Play(stateName, -1, 0f);
		public void Play(string stateName, int layer, float normalizedTime)
		{
			CurrentState = stateName;
			stateTime = normalizedTime;
		}
		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
		public void SetTrigger(string name) => triggers.Add(name);
		public bool IsTriggerSet(string name) => triggers.Contains(name);
		public void Update(float deltaTime) => stateTime += deltaTime;
		internal override void EngineUpdate() => Update(Time.deltaTime);
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo
		{
			state = CurrentState,
			tag = StateTags.TryGetValue(CurrentState, out string t) ? t : "",
			normalizedTime = stateTime,
		};
	}

	public class Animation : Behaviour
	{
		public string CurrentClip { get; private set; }
		public bool isPlaying => CurrentClip != null;
		public bool Play(string animation) { CurrentClip = animation; return true; }
		public void CrossFade(string animation) => Play(animation);
		public void Stop(string name) { if (CurrentClip == name) CurrentClip = null; }
		public bool IsPlaying(string name) => CurrentClip == name;
	}

	public class AudioClip : Object
	{
		public AudioClip() { }
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool isPlaying { get; private set; }
		/// <summary>The clips played one-shot, in order.</summary>
		public List<AudioClip> OneShots = new List<AudioClip>();
		internal override void OnCloned() { OneShots = new List<AudioClip>(); }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) => OneShots.Add(clip);
	}

	public static class AudioListener
	{
		public static float volume { get; set; } = 1f;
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
}

namespace UnityEngine.AI
{
	/// <summary>Moves its object straight toward the destination at its speed and stops within stoppingDistance.</summary>
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f, stoppingDistance;
		public Vector3 destination { get; set; }
		bool hasPath;
		public bool SetDestination(Vector3 target) { destination = target; hasPath = true; return true; }
		internal override void EngineUpdate()
		{
			if (!hasPath) return;
			Vector3 to = destination - transform.position;
			if (to.magnitude <= stoppingDistance) return;
			Vector3 next = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
			if ((destination - next).magnitude < stoppingDistance) next = destination - to.normalized * stoppingDistance;
			if (new Vector3(to.x, 0, to.z).magnitude > 1e-4f) transform.rotation = Quaternion.LookRotation(new Vector3(to.x, 0, to.z));
			transform.position = next;
		}
	}
}
