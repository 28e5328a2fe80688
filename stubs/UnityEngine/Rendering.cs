// Stand-in for the Unity engine's rendering side: renderers, materials (with their texture
// offsets), textures, particles, text meshes and gizmos keep their values; nothing is drawn (there
// is no renderer).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		Material[] materialsValue = { new Material("Default") };
		/// <summary>
		/// This returns the shared Material itself. Unity's getter instead makes and assigns a copy
		/// for this renderer on first use. Here a change made through it reaches every renderer
		/// holding that Material, clones included, because OnCloned copies only the array.
		/// </summary>
		public Material material { get => materialsValue.Length > 0 ? materialsValue[0] : null; set { if (materialsValue.Length == 0) materialsValue = new Material[1]; materialsValue[0] = value; } }
		public Material[] materials { get => (Material[])materialsValue.Clone(); set => materialsValue = (Material[])value.Clone(); }
		internal override void OnCloned() { materialsValue = (Material[])materialsValue.Clone(); }
	}
	public class MeshRenderer : Renderer { }
	public class LineRenderer : Renderer { }

	public class Material : Object
	{
		readonly Dictionary<string, Vector2> textureOffsets = new Dictionary<string, Vector2>();
		public Material(string name) { this.name = name; }
		public void SetTextureOffset(string name, Vector2 value) => textureOffsets[name] = value;
		public Vector2 GetTextureOffset(string name) => textureOffsets.TryGetValue(name, out Vector2 value) ? value : Vector2.zero;
	}

	public class Texture : Object
	{
		public virtual int width { get; set; } = 64;
		public virtual int height { get; set; } = 64;
	}
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public float time { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Simulate(float t, bool withChildren, bool restart) { time = restart ? t : time + t; }
		public void Simulate(float t) => Simulate(t, true, true);
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public static class Gizmos
	{
		/// <summary>The lines drawn (OnDrawGizmos), in order; a host reset clears them.</summary>
		public static readonly List<(Vector3 from, Vector3 to)> Lines = new List<(Vector3 from, Vector3 to)>();
		public static void DrawLine(Vector3 from, Vector3 to) => Lines.Add((from, to));
	}

	/// <summary>The device: a vibration is only counted.</summary>
	public static class Handheld
	{
		internal static int vibrations;
		public static void Vibrate() { vibrations++; Debug.Log("Handheld.Vibrate"); }
	}

	/// <summary>The Android bridge: there is no Java side, so the calls are recorded and logged.</summary>
	public class AndroidJavaObject
	{
		public static readonly List<string> Calls = new List<string>();
		protected readonly string className;
		public AndroidJavaObject(string className, params object[] args) { this.className = className; }
		public void Call(string methodName, params object[] args) { Calls.Add(className + "." + methodName); Debug.Log("Java call " + className + "." + methodName); }
		/// <summary>
		/// There is no Java side, so this always returns default(ReturnType), for example 0 or
		/// null. Unity returns the Java method's result.
		/// </summary>
		public ReturnType Call<ReturnType>(string methodName, params object[] args) { Call(methodName, args); return default(ReturnType); }
		public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
		{
			Calls.Add(className + "." + methodName);
			Debug.Log("Java call " + className + "." + methodName);
			object result = typeof(AndroidJavaObject).IsAssignableFrom(typeof(ReturnType)) ? new AndroidJavaObject(className) : null;
			return (ReturnType)result;
		}
		public void CallStatic(string methodName, params object[] args) => CallStatic<object>(methodName, args);
	}
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}

	[System.AttributeUsage(System.AttributeTargets.Field)] public class SerializeField : System.Attribute { }
	[System.AttributeUsage(System.AttributeTargets.Field, AllowMultiple = true)]
	public abstract class PropertyAttribute : System.Attribute { }
	public sealed class RangeAttribute : PropertyAttribute
	{
		public readonly float min, max;
		public RangeAttribute(float min, float max) { this.min = min; this.max = max; }
	}
	[System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : System.Attribute
	{
		public System.Type m_Type0, m_Type1, m_Type2;
		public RequireComponent(System.Type requiredComponent) { m_Type0 = requiredComponent; }
		public RequireComponent(System.Type requiredComponent, System.Type requiredComponent2) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; }
	}
	public sealed class AddComponentMenu : System.Attribute { public AddComponentMenu(string menuName) { } }
}
