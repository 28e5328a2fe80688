// Stand-in for the Unity engine's physics: colliders as world boxes, rigidbodies that move by
// their velocity, raycasts against the boxes, and the trigger, collision, controller-hit and
// mouse-down events sent when boxes come to overlap or are clicked. There is no solver.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		/// <summary>The collider's size in its own space, before the transform's scale.</summary>
		internal virtual Vector3 LocalSize => Vector3.one;
		internal virtual Vector3 LocalCenter => Vector3.zero;
		public Bounds bounds
		{
			get
			{
				Transform t = transform;
				Vector3 e = Vector3.Scale(LocalSize, t.lossyScale) * 0.5f, c = t.TransformPoint(LocalCenter);
				Vector3 min = c, max = c;
				for (int i = 0; i < 8; i++)
				{
					Vector3 p = c + t.rotation * new Vector3((i & 1) == 0 ? -e.x : e.x, (i & 2) == 0 ? -e.y : e.y, (i & 4) == 0 ? -e.z : e.z);
					min = Vector3.Min(min, p); max = Vector3.Max(max, p);
				}
				return new Bounds { min = min, max = max };
			}
		}
		public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
		internal bool Live => enabled && !destroyed && gameObject.activeInHierarchy && !gameObject.IsPrefab;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero, size = Vector3.one;
		internal override Vector3 LocalSize => size;
		internal override Vector3 LocalCenter => center;
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f, height = 2f;
		internal override Vector3 LocalSize => new Vector3(radius * 2f, Math.Max(height, radius * 2f), radius * 2f);
		internal override Vector3 LocalCenter => center;
	}

	public class CharacterController : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f, height = 2f;
		internal override Vector3 LocalSize => new Vector3(radius * 2f, Math.Max(height, radius * 2f), radius * 2f);
		internal override Vector3 LocalCenter => center;
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;
		/// <summary>A force of unit mass applied for one frame.</summary>
		public void AddForce(Vector3 force)
		{
			if (!isKinematic) velocity += force * Time.deltaTime;
		}
		internal override void EngineUpdate()
		{
			// The body moves by its velocity alone, once per frame. There is no gravity, drag or
			// mass. Unity differs: a non-kinematic Rigidbody with useGravity, which is on by
			// default, also falls under gravity.
			if (!isKinematic) transform.position += velocity * Time.deltaTime;
		}
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
		public GameObject gameObject => collider.gameObject;
		public Transform transform => collider.transform;
	}

	public class ControllerColliderHit
	{
		public Collider collider { get; internal set; }
		public GameObject gameObject => collider.gameObject;
		public Transform transform => collider.transform;
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
	}

	public static class Physics
	{
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		internal static void Reset() => touching.Clear();

		static IEnumerable<Collider> Colliders() =>
			Runtime.SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.Live).ToArray();

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray.origin, ray.direction, out hitInfo, Mathf.Infinity);
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) => Raycast(ray.origin, ray.direction, out hitInfo, maxDistance);

		/// <summary>The nearest collider box the ray enters within maxDistance; boxes holding the origin are not hit.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default(RaycastHit);
			var ray = new Ray(origin, direction);
			float best = float.PositiveInfinity;
			foreach (Collider c in Colliders())
			{
				// The test uses the world-axis box around the collider. A rotated box or a capsule
				// can therefore be hit at a corner where Unity, which tests the collider's exact
				// shape, would miss.
				Bounds b = c.bounds;
				if (b.Contains(origin) || !b.IntersectRay(ray, out float d) || d > maxDistance || d >= best) continue;
				best = d;
				hitInfo = new RaycastHit { collider = c, point = ray.GetPoint(d) };
			}
			return hitInfo.collider != null;
		}

		static bool Paired(Collider a, Collider b)
		{
			if (a.gameObject == b.gameObject) return false;
			Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
			if (ra != null && ra == rb) return false;
			// Two colliders that both lack a Rigidbody still pair here, unless one is the other's
			// ancestor. So they get trigger and controller events that Unity sends only when a
			// Rigidbody or CharacterController is on one side.
			return ra != null || rb != null || !(a.transform.IsChildOf(b.transform) || b.transform.IsChildOf(a.transform));
		}

		/// <summary>Sends the enter, stay and exit events of the pairs whose boxes overlap. As in the engine, a pair
		/// whose collider was deactivated, disabled or destroyed while they overlapped gets no exit.</summary>
		internal static void Simulate()
		{
			Collider[] all = Colliders().ToArray();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++)
					if (Paired(all[i], all[j]) && all[i].bounds.Intersects(all[j].bounds))
						now.Add(all[i].GetInstanceID() < all[j].GetInstanceID() ? (all[i], all[j]) : (all[j], all[i]));
			foreach (var pair in now.ToArray())
				Contact(pair.Item1, pair.Item2, touching.Contains(pair) ? "Stay" : "Enter");
			foreach (var pair in touching.ToArray())
				if (!now.Contains(pair) && pair.Item1.Live && pair.Item2.Live) Contact(pair.Item1, pair.Item2, "Exit");
			touching.Clear();
			touching.UnionWith(now);
		}

		static void Contact(Collider a, Collider b, string phase)
		{
			if (a.isTrigger || b.isTrigger)
			{
				Send(a, "OnTrigger" + phase, b);
				Send(b, "OnTrigger" + phase, a);
				return;
			}
			if (phase == "Enter")
			{
				if (a is CharacterController) Send(a, "OnControllerColliderHit", new ControllerColliderHit { collider = b });
				if (b is CharacterController) Send(b, "OnControllerColliderHit", new ControllerColliderHit { collider = a });
			}
			if (phase == "Stay" || a is CharacterController || b is CharacterController || (a.attachedRigidbody == null && b.attachedRigidbody == null)) return;
			Send(a, "OnCollision" + phase, new Collision { collider = b });
			Send(b, "OnCollision" + phase, new Collision { collider = a });
		}

		static void Send(Collider target, string message, object arg)
		{
			if (target.destroyed) return;
			var receivers = new List<GameObject> { target.gameObject };
			Rigidbody body = target.attachedRigidbody;
			if (body != null && body.gameObject != target.gameObject) receivers.Add(body.gameObject);
			foreach (GameObject g in receivers)
				Runtime.SendMessage(g, message, arg, false);
		}

		/// <summary>OnMouseDown for the object whose collider the click's ray hits first.</summary>
		internal static void MouseDown(Vector3 screen)
		{
			Camera cam = Camera.main;
			if (cam != null && Raycast(cam.ScreenPointToRay(screen), out RaycastHit hit))
				Runtime.SendMessage(hit.collider.gameObject, "OnMouseDown", null, false);
		}
	}
}
