// Stand-in for UnityEngine's built-in components: sphere physics (Rigidbody, Collider), Camera, audio (printed) and renderers.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Holds a plain velocity with no mass, gravity or forces, unlike Unity's Rigidbody.
	/// </summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
	}

	/// A sphere around the object's position; the radius ignores scale.
	public class Collider : Component
	{
		bool m_Enabled = true;
		public bool isTrigger;
		public float radius = 0.5f;

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }

		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody rb = t.gameObject.GetComponent<Rigidbody>();
					if (rb != null) return rb;
				}
				return null;
			}
		}
	}

	public class Collision
	{
		public GameObject gameObject { get; internal set; }
		public Collider collider { get; internal set; }
	}

	/// Each step moves every Rigidbody by its velocity, then sends enter/stay/exit for overlapping spheres.
	internal static class Physics
	{
		struct Contact { public Collider a, b; public bool trigger; }
		static Dictionary<(Collider, Collider), Contact> contacts = new Dictionary<(Collider, Collider), Contact>(new PairComparer());

		class PairComparer : IEqualityComparer<(Collider, Collider)>
		{
			public bool Equals ((Collider, Collider) p, (Collider, Collider) q)
			{
				return ReferenceEquals(p.Item1, q.Item1) && ReferenceEquals(p.Item2, q.Item2);
			}
			public int GetHashCode ((Collider, Collider) p)
			{
				return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(p.Item1) * 31
					+ System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(p.Item2);
			}
		}

		internal static void Clear () { contacts.Clear(); }

		static bool Live (Collider c) { return !c.destroyed && c.enabled && !c.go.isAsset && c.go.activeInHierarchy; }

		/// <summary>
		/// Moves bodies straight by their velocity and never pushes touching solid colliders apart,
		/// unlike Unity's solver, which keeps them from overlapping.
		/// </summary>
		internal static void Step ()
		{
			float dt = Time.deltaTime;
			foreach (Component c in Engine.sceneComponents.ToArray())
				if (c is Rigidbody rb && !rb.destroyed && rb.go.activeInHierarchy && rb.velocity.sqrMagnitude > 0f)
					rb.transform.position += rb.velocity * dt;

			List<Collider> cols = new List<Collider>();
			List<Rigidbody> bodies = new List<Rigidbody>();
			foreach (Component c in Engine.sceneComponents)
				if (c is Collider col && Live(col))
				{
					cols.Add(col);
					bodies.Add(col.attachedRigidbody);
				}
			Vector3[] centre = new Vector3[cols.Count];
			for (int i = 0; i < cols.Count; i++) centre[i] = cols[i].transform.position;

			Dictionary<(Collider, Collider), Contact> now = new Dictionary<(Collider, Collider), Contact>(new PairComparer());
			List<Contact> entered = new List<Contact>(), stayed = new List<Contact>();
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++)
				{
					Rigidbody ri = bodies[i], rj = bodies[j];
					if (ri == null && rj == null) continue;
					if (ri != null && ReferenceEquals(ri, rj)) continue;
					float r = cols[i].radius + cols[j].radius;
					if ((centre[i] - centre[j]).sqrMagnitude >= r * r) continue;
					Contact k = new Contact { a = cols[i], b = cols[j], trigger = cols[i].isTrigger || cols[j].isTrigger };
					now[(k.a, k.b)] = k;
					if (contacts.ContainsKey((k.a, k.b))) stayed.Add(k); else entered.Add(k);
				}
			List<Contact> exited = new List<Contact>();
			foreach (KeyValuePair<(Collider, Collider), Contact> kv in contacts)
				if (!now.ContainsKey(kv.Key) && Live(kv.Value.a) && Live(kv.Value.b)) exited.Add(kv.Value);
			contacts = now;

			foreach (Contact k in entered) Send(k, "Enter");
			foreach (Contact k in stayed) Send(k, "Stay");
			foreach (Contact k in exited) Send(k, "Exit");
		}

		static void Send (Contact k, string phase)
		{
			SendTo(k.a, k.b, k.trigger, phase);
			SendTo(k.b, k.a, k.trigger, phase);
		}

		static void SendTo (Collider self, Collider other, bool trigger, string phase)
		{
			if (self.destroyed) return;
			string name = (trigger ? "OnTrigger" : "OnCollision") + phase;
			object arg = trigger ? (object)other : new Collision { gameObject = other.gameObject, collider = other };
			Engine.SendQuiet(self.gameObject, name, arg);
			Rigidbody rb = self.attachedRigidbody;
			if (rb != null && !ReferenceEquals(rb.gameObject, self.gameObject))
				Engine.SendQuiet(rb.gameObject, name, arg);
		}
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// Gives the first enabled, active camera whatever its tag, while Unity's Camera.main looks
		/// for the MainCamera tag.
		/// </summary>
		public static Camera main
		{
			get
			{
				foreach (Component c in Engine.sceneComponents)
					if (c is Camera cam && !cam.destroyed && cam.enabled && cam.go.activeInHierarchy) return cam;
				return null;
			}
		}

		/// Perspective with a 60 degree vertical field of view; z is the depth along the camera's forward.
		public Vector3 WorldToScreenPoint (Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float half = Screen.height * 0.5f;
			// Unlike Unity, there is no fieldOfView setting here to change this angle.
			float focal = half / (float)Math.Tan(30.0 * Math.PI / 180.0);
			if (local.z == 0f) return new Vector3(Screen.width * 0.5f, half, 0f);
			return new Vector3(Screen.width * 0.5f + local.x / local.z * focal, half + local.y / local.z * focal, local.z);
		}
	}

	public class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1f;
		public static bool pause { get; set; }
	}

	/// Playing prints "[sound] clipname".
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;

		static void Print (AudioClip c) { if (!Object.IsNull(c)) Console.WriteLine("[sound] " + c.name); }

		public void Play () { Print(clip); }
		public void PlayOneShot (AudioClip clip) { Print(clip); }
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) { Print(clip); }
	}

	public class Renderer : Component
	{
		bool m_Enabled = true;
		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
	}

	public class TrailRenderer : Renderer
	{
		public float time = 5f;
	}
}
