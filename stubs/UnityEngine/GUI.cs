// Stand-in for UnityEngine's IMGUI (GUI, GUIUtility, GUISkin, GUIStyle) and its assets: each OnGUI pass is recorded as text lines.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	[Serializable]
	public class GUIStyleState
	{
		public Color textColor = Color.white;
	}

	[Serializable]
	public class GUIStyle
	{
		public string name = "";
		public int fontSize;
		public TextAnchor alignment;
		public GUIStyleState normal = new GUIStyleState();
		public Vector2 contentOffset;

		public GUIStyle () { }

		/// A style given by name, as Unity's GUI calls accept; it only carries the name here.
		public static implicit operator GUIStyle (string str) { return new GUIStyle { name = str }; }
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle { name = "label" };
		public GUIStyle button = new GUIStyle { name = "button", alignment = TextAnchor.MiddleCenter };
		public GUIStyle box = new GUIStyle { name = "box", alignment = TextAnchor.UpperCenter };
	}

	public static class GUI
	{
		static GUISkin defaultSkin = new GUISkin { name = "GameSkin" };
		static GUISkin m_Skin;
		static string pendingClick, activeClick;
		static List<string> current = new List<string>();

		public static GUISkin skin { get { return m_Skin ?? defaultSkin; } set { m_Skin = value; } }
		public static Matrix4x4 matrix { get; set; } = Matrix4x4.Identity;
		public static Color color { get; set; } = Color.white;

		/// Lines drawn by the last OnGUI pass: "Label: t", "Button: t", "Box: t", "Texture: name".
		public static List<string> Drawn { get; private set; } = new List<string>();

		/// The button with this text (or, when its text is empty, this style name) returns true once in the next pass.
		public static void Click (string textOrStyle) { pendingClick = textOrStyle; }

		internal static void BeginPass ()
		{
			activeClick = pendingClick;
			pendingClick = null;
			current = new List<string>();
		}

		/// Unity starts every OnGUI call with the default skin, an identity matrix and white color.
		internal static void BeginCall ()
		{
			m_Skin = null;
			matrix = Matrix4x4.Identity;
			color = Color.white;
		}

		internal static void EndPass ()
		{
			activeClick = null;
			Drawn = current;
		}

		internal static void Reset ()
		{
			defaultSkin = new GUISkin { name = "GameSkin" };
			BeginCall();
			pendingClick = activeClick = null;
			current = new List<string>();
			Drawn = new List<string>();
		}

		/// <summary>
		/// Only the text is recorded; unlike Unity, nothing is drawn at position.
		/// </summary>
		public static void Label (Rect position, string text) { current.Add("Label: " + text); }
		public static void Box (Rect position, string text) { current.Add("Box: " + text); }

		public static void DrawTexture (Rect position, Texture image)
		{
			if (!Object.IsNull(image)) current.Add("Texture: " + image.name);
		}

		public static bool Button (Rect position, string text) { return Button(position, text, skin.button); }
		/// <summary>
		/// Returns true only once, for a button matching a Click made before this pass, by its text
		/// or, if the text is empty, by its style name; unlike Unity, position and real pointer
		/// input are ignored.
		/// </summary>
		public static bool Button (Rect position, string text, GUIStyle style)
		{
			string styleName = style == null ? "" : style.name;
			bool noText = string.IsNullOrEmpty(text);
			current.Add("Button: " + (noText ? styleName : text));
			if (activeClick == null) return false;
			bool hit = noText ? activeClick == styleName : activeClick == text;
			if (hit) activeClick = null;
			return hit;
		}
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot (float angle, Vector2 pivotPoint)
		{
			Matrix4x4 t = Matrix4x4.TRS(new Vector3(pivotPoint.x, pivotPoint.y, 0f), Quaternion.identity, Vector3.one);
			Matrix4x4 r = Matrix4x4.TRS(Vector3.zero, Quaternion.Euler(0f, 0f, angle), Vector3.one);
			Matrix4x4 back = Matrix4x4.TRS(new Vector3(-pivotPoint.x, -pivotPoint.y, 0f), Quaternion.identity, Vector3.one);
			GUI.matrix = Matrix4x4.Multiply(Matrix4x4.Multiply(Matrix4x4.Multiply(t, r), back), GUI.matrix);
		}
	}

	/// Plain named assets: blank placeholders.
	public class Texture : Object
	{
		public virtual int width { get; internal set; }
		public virtual int height { get; internal set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D (int width, int height) { this.width = width; this.height = height; }
	}

	public class Sprite : Object { }

	public class AudioClip : Object { }
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
	}

	public class Image : MonoBehaviour
	{
		public Sprite sprite;
	}

	public class Slider : MonoBehaviour
	{
		public class SliderEvent
		{
			readonly List<Action<float>> listeners = new List<Action<float>>();
			public void AddListener (Action<float> call) { listeners.Add(call); }
			internal void Invoke (float v) { foreach (Action<float> l in listeners.ToArray()) l(v); }
		}

		float m_Value;
		[NonSerialized] SliderEvent m_OnValueChanged = new SliderEvent();

		public SliderEvent onValueChanged { get { return m_OnValueChanged; } }

		public float value
		{
			get { return m_Value; }
			set
			{
				// Unlike Unity's Slider, the value is not clamped to minValue..maxValue (0 to 1 by
				// default) before this change check.
				if (m_Value == value) return;
				m_Value = value;
				m_OnValueChanged.Invoke(value);
			}
		}
	}
}
