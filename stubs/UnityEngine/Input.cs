// Stand-in for UnityEngine's Input: the phone's touch screen and accelerometer and a keyboard, all set by the host.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0, Return = 13, Escape = 27, Space = 32,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		static readonly HashSet<string> held = new HashSet<string>();
		static readonly HashSet<string> down = new HashSet<string>();
		static readonly HashSet<string> up = new HashSet<string>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static Touch? touch;

		public static Vector3 acceleration { get; set; } = new Vector3(0f, 0f, -1f);

		// ---------- host side ----------

		/// Key (KeyCode name, any case) or button name; down for the next frame, held until released, then up for a frame.
		public static void SetKey (string name, bool isDown)
		{
			string k = name.ToLowerInvariant();
			if (isDown)
			{
				if (held.Add(k)) down.Add(k);
			}
			else if (held.Remove(k)) up.Add(k);
		}

		public static void SetAxis (string name, float value) { axes[name] = value; }

		/// Finger 0 at pixel (x, y), origin bottom-left: Began on the first frame, then Moved or Stationary.
		public static void SetTouch (float x, float y)
		{
			Vector2 p = new Vector2(x, y);
			if (touch == null || touch.Value.phase == TouchPhase.Ended || touch.Value.phase == TouchPhase.Canceled)
				touch = new Touch { fingerId = 0, position = p, phase = TouchPhase.Began };
			else if (touch.Value.phase != TouchPhase.Began)
				touch = new Touch { fingerId = 0, position = p, phase = p.x == touch.Value.position.x && p.y == touch.Value.position.y ? TouchPhase.Stationary : TouchPhase.Moved };
			else
				touch = new Touch { fingerId = 0, position = p, phase = TouchPhase.Began };
		}

		public static void ClearTouch ()
		{
			if (touch != null) touch = new Touch { fingerId = 0, position = touch.Value.position, phase = TouchPhase.Ended };
		}

		internal static void EndFrame ()
		{
			down.Clear();
			up.Clear();
			if (touch != null)
			{
				TouchPhase ph = touch.Value.phase;
				if (ph == TouchPhase.Ended || ph == TouchPhase.Canceled) touch = null;
				else touch = new Touch { fingerId = 0, position = touch.Value.position, phase = TouchPhase.Stationary };
			}
		}

		internal static void Reset ()
		{
			held.Clear(); down.Clear(); up.Clear(); axes.Clear();
			touch = null;
			acceleration = new Vector3(0f, 0f, -1f);
		}

		// ---------- game side ----------

		public static float GetAxis (string axisName)
		{
			// The keyboard gives Horizontal and Vertical an instant -1, 0 or 1 from the arrow keys
			// only, and an unknown axis gives 0. Unity's default axes ease in by sensitivity and
			// gravity, also read A/D and W/S, and throw ArgumentException for an axis that is not
			// set up.
			if (axes.TryGetValue(axisName, out float v) && v != 0f) return v;
			if (axisName == "Horizontal") return KeyAxis("leftarrow", "rightarrow");
			if (axisName == "Vertical") return KeyAxis("downarrow", "uparrow");
			return 0f;
		}

		static float KeyAxis (string neg, string pos)
		{
			return (held.Contains(pos) ? 1f : 0f) - (held.Contains(neg) ? 1f : 0f);
		}

		public static bool GetKey (string name) { return held.Contains(name.ToLowerInvariant()); }
		public static bool GetKeyDown (KeyCode key) { return down.Contains(key.ToString().ToLowerInvariant()); }
		public static bool GetKeyUp (KeyCode key) { return up.Contains(key.ToString().ToLowerInvariant()); }
		public static bool GetButtonDown (string buttonName) { return down.Contains(buttonName.ToLowerInvariant()); }

		/// <summary>
		/// There is at most one touch, always finger 0, while Unity reports every finger on the
		/// screen.
		/// </summary>
		public static Touch[] touches { get { return touch == null ? new Touch[0] : new Touch[] { touch.Value }; } }
	}
}
