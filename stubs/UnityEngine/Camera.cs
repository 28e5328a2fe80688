// Stand-in for the Unity engine's Camera: a perspective camera whose rays and screen points are
// worked out from its transform; nothing is rendered.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f, nearClipPlane = 0.3f;

		public static Camera main
		{
			get
			{
				foreach (GameObject g in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera c = g.GetComponent<Camera>();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}
		/// <summary>The camera rendering right now; the stand-in renders nothing, so there is none.</summary>
		public static Camera current => null;

		float Tan => Mathf.Sin(fieldOfView * 0.5f * Mathf.Deg2Rad) / Mathf.Cos(fieldOfView * 0.5f * Mathf.Deg2Rad);
		float Aspect => (float)Screen.width / Screen.height;

		Vector3 ViewDirection(Vector3 screen) => new Vector3(
			(screen.x / Screen.width * 2f - 1f) * Tan * Aspect, (screen.y / Screen.height * 2f - 1f) * Tan, 1f);

		public Ray ScreenPointToRay(Vector3 screen) => new Ray(transform.position, transform.TransformDirection(ViewDirection(screen)));
		public Vector3 ScreenToWorldPoint(Vector3 screen) => transform.position + transform.TransformDirection(ViewDirection(screen) * screen.z);
		public Vector3 WorldToScreenPoint(Vector3 world)
		{
			Vector3 v = transform.InverseTransformDirection(world - transform.position);
			if (Mathf.Abs(v.z) < 1e-6f) return new Vector3(0, 0, 0);
			return new Vector3((v.x / v.z / (Tan * Aspect) + 1f) * 0.5f * Screen.width, (v.y / v.z / Tan + 1f) * 0.5f * Screen.height, v.z);
		}
	}
}
