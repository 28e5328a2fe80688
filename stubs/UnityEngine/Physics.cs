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
		public Material material, sharedMaterial;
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

	public class SphereCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;
		internal override Vector3 LocalSize => Vector3.one * radius * 2f;
		internal override Vector3 LocalCenter => center;
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f, height = 2f;
		internal override Vector3 LocalSize => new Vector3(radius * 2f, Math.Max(height, radius * 2f), radius * 2f);
		internal override Vector3 LocalCenter => center;
	}

	public class MeshCollider : Collider
	{
		public bool convex;
		public Vector3 size = Vector3.one;
		internal override Vector3 LocalSize => size;
	}

	public class CharacterController : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f, height = 2f;
		public bool isGrounded;
		internal override Vector3 LocalSize => new Vector3(radius * 2f, Math.Max(height, radius * 2f), radius * 2f);
		internal override Vector3 LocalCenter => center;
		public void Move(Vector3 motion) => transform.position += motion;
		public bool SimpleMove(Vector3 speed) { transform.position += speed * Time.deltaTime; return isGrounded; }
	}

	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public class Rigidbody : Component
	{
		public bool isKinematic, useGravity = true, freezeRotation;
		public float mass = 1f, drag, angularDrag = 0.05f;
		public Vector3 velocity, angularVelocity;
		public void AddForce(Vector3 force) => AddForce(force, ForceMode.Force);
		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (isKinematic) return;
			velocity += mode == ForceMode.Force ? force / mass * Time.fixedDeltaTime
				: mode == ForceMode.Acceleration ? force * Time.fixedDeltaTime
				: mode == ForceMode.Impulse ? force / mass : force;
		}
		public void AddRelativeForce(Vector3 force) => AddForce(transform.TransformDirection(force));
		public void MovePosition(Vector3 p) => transform.position = p;
		public void MoveRotation(Quaternion r) => transform.rotation = r;
		public void Sleep() { velocity = Vector3.zero; }
		internal override void EngineUpdate()
		{
			if (!isKinematic) transform.position += velocity * Time.deltaTime;
		}
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
		public GameObject gameObject => collider.gameObject;
		public Transform transform => collider.transform;
		public Rigidbody rigidbody => collider.attachedRigidbody;
		public Vector3 relativeVelocity { get; internal set; }
	}

	public class ControllerColliderHit
	{
		public CharacterController controller { get; internal set; }
		public Collider collider { get; internal set; }
		public GameObject gameObject => collider.gameObject;
		public Transform transform => collider.transform;
		public Rigidbody rigidbody => collider.attachedRigidbody;
		public Vector3 point { get; internal set; }
		public Vector3 moveDirection { get; internal set; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
		public Vector3 normal { get; internal set; }
		public Transform transform => collider?.transform;
		public Rigidbody rigidbody => collider?.attachedRigidbody;
	}

	public static class Physics
	{
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		internal static void Reset() => touching.Clear();

		static IEnumerable<Collider> Colliders() =>
			Runtime.SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.Live).ToArray();

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray.origin, ray.direction, out hitInfo, Mathf.Infinity);
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) => Raycast(ray.origin, ray.direction, out hitInfo, maxDistance);
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) => Raycast(ray.origin, ray.direction, out hitInfo, maxDistance);
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) => Raycast(origin, direction, out hitInfo, Mathf.Infinity);
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) => Raycast(origin, direction, out hitInfo, maxDistance);
		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance) => Raycast(origin, direction, out _, maxDistance);
		public static bool Raycast(Vector3 origin, Vector3 direction) => Raycast(origin, direction, out _, Mathf.Infinity);

		/// <summary>The nearest collider box the ray enters within maxDistance; boxes holding the origin are not hit.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default(RaycastHit);
			var ray = new Ray(origin, direction);
			float best = float.PositiveInfinity;
			foreach (Collider c in Colliders())
			{
				Bounds b = c.bounds;
				if (b.Contains(origin) || !b.IntersectRay(ray, out float d) || d > maxDistance || d >= best) continue;
				best = d;
				hitInfo = new RaycastHit { collider = c, distance = d, point = ray.GetPoint(d), normal = -ray.direction };
			}
			return hitInfo.collider != null;
		}

		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = Mathf.Infinity)
		{
			var hits = new List<RaycastHit>();
			foreach (Collider c in Colliders())
				if (!c.bounds.Contains(ray.origin) && c.bounds.IntersectRay(ray, out float d) && d <= maxDistance)
					hits.Add(new RaycastHit { collider = c, distance = d, point = ray.GetPoint(d) });
			return hits.ToArray();
		}

		static bool Paired(Collider a, Collider b)
		{
			if (a.gameObject == b.gameObject) return false;
			Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
			if (ra != null && ra == rb) return false;
			return ra != null || rb != null || !(a.transform.IsChildOf(b.transform) || b.transform.IsChildOf(a.transform));
		}

		/// <summary>Sends the enter, stay and exit events of the pairs whose boxes overlap.</summary>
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
				if (!now.Contains(pair) && !pair.Item1.destroyed && !pair.Item2.destroyed) Contact(pair.Item1, pair.Item2, "Exit");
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
				if (a is CharacterController ca) Send(a, "OnControllerColliderHit", new ControllerColliderHit { controller = ca, collider = b, point = b.bounds.center });
				if (b is CharacterController cb) Send(b, "OnControllerColliderHit", new ControllerColliderHit { controller = cb, collider = a, point = a.bounds.center });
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
				Runtime.SendMessage(g, message, arg, true, SendMessageOptions.DontRequireReceiver);
		}

		/// <summary>OnMouseDown for the object whose collider the click's ray hits first.</summary>
		internal static void MouseDown(Vector3 screen)
		{
			Camera cam = Camera.main;
			if (cam != null && Raycast(cam.ScreenPointToRay(screen), out RaycastHit hit))
				Runtime.SendMessage(hit.collider.gameObject, "OnMouseDown", null, false, SendMessageOptions.DontRequireReceiver);
		}
	}
}
