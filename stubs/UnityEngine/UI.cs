// Stand-in for Unity's UI (uGUI), its events and the immediate-mode GUI. UI components keep their
// values; GUI.Button answers a host click inside its rect; drawing records what was drawn and
// shows nothing (there is no renderer).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) => listeners.Add(call);
		public void RemoveListener(UnityAction call) => listeners.Remove(call);
		public void Invoke() { foreach (UnityAction a in listeners.ToArray()) a(); }
	}

	public class UnityEvent<T0>
	{
		readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> call) => listeners.Add(call);
		public void RemoveListener(UnityAction<T0> call) => listeners.Remove(call);
		public void Invoke(T0 arg) { foreach (UnityAction<T0> a in listeners.ToArray()) a(arg); }
	}
}

namespace UnityEngine.EventSystems
{
	public class UIBehaviour : MonoBehaviour
	{
		public virtual bool IsActive() => isActiveAndEnabled;
	}
}

namespace UnityEngine
{
	public class Canvas : Behaviour { }

	public struct UIVertex
	{
		public Vector3 position;
		public Color32 color;
	}

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public class GUIStyle
	{
		public TextAnchor alignment;
		public int fontSize;
	}
	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle();
	}
	public class GUILayoutOption { }

	public static class GUI
	{
		internal static Vector2? click;
		static GUISkin defaultSkin = new GUISkin();
		public static GUISkin skin { get; set; } = defaultSkin;
		public static Color color { get; set; } = Color.white;
		public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;
		/// <summary>What this frame's OnGUI calls drew: labels and boxes by their text, textures by their name.</summary>
		public static readonly List<string> Drawn = new List<string>();

		internal static void BeginFrame() { Drawn.Clear(); matrix = Matrix4x4.identity; }
		internal static void Reset() { click = null; skin = defaultSkin = new GUISkin(); color = Color.white; matrix = Matrix4x4.identity; Drawn.Clear(); }

		public static bool Button(Rect position, string text)
		{
			Drawn.Add(text);
			if (click == null) return false;
			Vector3 p = matrix.inverse.MultiplyPoint(new Vector3(click.Value.x, click.Value.y, 0));
			return position.Contains(new Vector2(p.x, p.y));
		}
		public static void Label(Rect position, string text) => Drawn.Add(text);
		public static void Box(Rect position, string text) => Drawn.Add(text);
		public static void DrawTexture(Rect position, Texture image) => Drawn.Add(image ? image.name : "");
		public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords) => Drawn.Add(image ? image.name : "");
	}

	public static class GUILayout
	{
		public static void Label(string text, params GUILayoutOption[] options) => GUI.Drawn.Add(text);
	}

	/// <summary>
	/// RotateAroundPivot has an empty body in this stub, unlike Unity, where it changes GUI.matrix;
	/// here matrix stays as it was, so Button's hit test sees the click unrotated.
	/// </summary>
	public static class GUIUtility
	{
		/// <summary>With no renderer the rotation changes nothing that is read back.</summary>
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { }
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;
	using UnityEngine.EventSystems;

	public class Graphic : UIBehaviour
	{
	}
	public class MaskableGraphic : Graphic { }

	public class Image : MaskableGraphic
	{
		float fill = 1f;
		public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
	}

	public class Text : MaskableGraphic
	{
		public string text = "";
	}

	public class Selectable : UIBehaviour { }

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
		internal override void OnCloned() { base.OnCloned(); onClick = new ButtonClickedEvent(); }
	}

	public class Slider : Selectable
	{
		public class SliderEvent : UnityEvent<float> { }
		public SliderEvent onValueChanged = new SliderEvent();
		float current;
		public float value
		{
			get => current;
			// No clamping here, unlike Unity's Slider, which keeps value between minValue and
			// maxValue (0 to 1 by default); as in Unity, listeners run only when the value
			// actually changes.
			set { if (value == current) return; current = value; onValueChanged.Invoke(value); }
		}
		internal override void OnCloned() { base.OnCloned(); onValueChanged = new SliderEvent(); }
	}

	/// <summary>The vertices of a UI element's mesh; the stream form lists them as triangles of a quad.</summary>
	public class VertexHelper
	{
		readonly List<UIVertex> vertices = new List<UIVertex>();
		public VertexHelper() { }
		public int currentVertCount => vertices.Count;
		/// <summary>
		/// uv0 is dropped in this stub, unlike Unity's VertexHelper, which stores it with the
		/// vertex.
		/// </summary>
		public void AddVert(Vector3 position, Color32 color, Vector2 uv0) => vertices.Add(new UIVertex { position = position, color = color });
		public void PopulateUIVertex(ref UIVertex vertex, int i) => vertex = vertices[i];
		public void SetUIVertex(UIVertex vertex, int i) => vertices[i] = vertex;
		public void GetUIVertexStream(List<UIVertex> stream)
		{
			stream.Clear();
			for (int q = 0; q + 3 < vertices.Count; q += 4)
				foreach (int i in new[] { 0, 1, 2, 2, 3, 0 }) stream.Add(vertices[q + i]);
		}
	}

	public abstract class BaseMeshEffect : UIBehaviour
	{
		public abstract void ModifyMesh(VertexHelper vh);
	}
}
