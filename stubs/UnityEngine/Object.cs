// Stand-in for UnityEngine's object model: Object, GameObject, Component, Behaviour, MonoBehaviour, Transform.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string m_Name = "";
		internal bool destroyed;

		public virtual string name { get { return m_Name; } set { m_Name = value; } }

		internal static bool IsNull (Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		public static implicit operator bool (Object o) { return !IsNull(o); }
		public static bool operator == (Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object other)
		{
			if (other is Object o) return this == o;
			return other == null && IsNull(this);
		}
		public override int GetHashCode () { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString () { return destroyed ? "null" : name + " (" + GetType().FullName + ")"; }

		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return (T)Engine.Clone(original, position, rotation);
		}
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			return Engine.Clone(original, position, rotation);
		}
		public static void Destroy (Object obj) { Engine.QueueDestroy(obj, 0f); }
		public static void Destroy (Object obj, float t) { Engine.QueueDestroy(obj, t); }
		public static Object FindObjectOfType (Type type) { return Engine.FindActive(type); }
		public static T FindObjectOfType<T> () where T : Object { return (T)Engine.FindActive(typeof(T)); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal Transform tr;
		internal bool isAsset;
		bool m_Active = true;
		string m_Tag = "Untagged";

		public GameObject (string name)
		{
			this.name = name;
			tr = new Transform();
			tr.go = this;
			components.Add(tr);
			Engine.Register(this);
			Engine.Register(tr);
		}

		public Transform transform { get { return tr; } }
		public GameObject gameObject { get { return this; } }
		/// <summary>
		/// Any string is stored as the tag in this stub, unlike Unity, where setting a tag that is
		/// not defined in the project's tag list throws a UnityException.
		/// </summary>
		public string tag { get { return m_Tag; } set { m_Tag = value; } }
		public bool activeSelf { get { return m_Active; } }
		public bool activeInHierarchy
		{
			get { return m_Active && (tr.parent == null || tr.parent.go.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			if (m_Active == value) return;
			m_Active = value;
			Engine.Activate(this);
		}

		internal void SetActiveRaw (bool value) { m_Active = value; }

		public T AddComponent<T> () where T : Component { return (T)Engine.AddComponent(this, typeof(T)); }

		public T GetComponent<T> ()
		{
			foreach (Component c in components)
				if (c is T t && !c.destroyed) return t;
			return default(T);
		}

		public Component GetComponent (string type)
		{
			foreach (Component c in components)
				if (c.GetType().Name == type && !c.destroyed) return c;
			return null;
		}

		public T[] GetComponentsInChildren<T> ()
		{
			List<T> found = new List<T>();
			Collect(this, found);
			return found.ToArray();
		}

		static void Collect<T> (GameObject go, List<T> found)
		{
			if (!go.activeInHierarchy) return;
			foreach (Component c in go.components)
				if (c is T t && !c.destroyed) found.Add(t);
			foreach (Transform child in go.tr.children) Collect(child.go, found);
		}

		public void SendMessage (string methodName) { Engine.SendMessage(this, methodName, null, false, false); }
		public void SendMessage (string methodName, object value) { Engine.SendMessage(this, methodName, value, true, false); }
		public void BroadcastMessage (string methodName) { Engine.SendMessage(this, methodName, null, false, true); }
		public void BroadcastMessage (string methodName, object parameter) { Engine.SendMessage(this, methodName, parameter, true, true); }

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject go in Engine.sceneObjects)
				if (!go.destroyed && go.m_Tag == tag && go.activeInHierarchy) found.Add(go);
			return found.ToArray();
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken, enableState, started;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.tr; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public override string name { get { return go.name; } set { go.name = value; } }

		public T GetComponent<T> () { return go.GetComponent<T>(); }
		public Component GetComponent (string type) { return go.GetComponent(type); }
		public T[] GetComponentsInChildren<T> () { return go.GetComponentsInChildren<T>(); }
		public void SendMessage (string methodName) { go.SendMessage(methodName); }
		public void SendMessage (string methodName, object value) { go.SendMessage(methodName, value); }
		public void BroadcastMessage (string methodName) { go.BroadcastMessage(methodName); }
		public void BroadcastMessage (string methodName, object parameter) { go.BroadcastMessage(methodName, parameter); }
	}

	public class Behaviour : Component
	{
		bool m_Enabled = true;
		public bool enabled
		{
			get { return m_Enabled; }
			set { if (m_Enabled == value) return; m_Enabled = value; Engine.UpdateEnableState(this); }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke (string methodName, float time) { Engine.AddInvoke(this, methodName, time, -1f); }
		public void InvokeRepeating (string methodName, float time, float repeatRate) { Engine.AddInvoke(this, methodName, time, repeatRate); }
		public void CancelInvoke () { Engine.CancelInvokes(this); }
		public void CancelInvoke (string methodName) { Engine.CancelInvokes(this, methodName); }
	}

	public sealed class Transform : Component
	{
		internal Transform parentTr;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 m_LocalPosition = Vector3.zero;
		Quaternion m_LocalRotation = Quaternion.identity;

		internal Transform () { }

		public Transform parent { get { return parentTr; } set { SetParent(value); } }

		/// Keeps the world position and rotation, as Unity's SetParent(p) does.
		public void SetParent (Transform p)
		{
			if (ReferenceEquals(p, parentTr)) return;
			for (Transform t = p; t != null; t = t.parentTr)
				if (ReferenceEquals(t, this)) return;
			Vector3 pos = position;
			Quaternion rot = rotation;
			SetParentRaw(p);
			position = pos;
			rotation = rot;
			if (p != null && p.go.isAsset) Engine.MarkAsset(go);
			Engine.Activate(go);
		}

		internal void SetParentRaw (Transform p)
		{
			if (parentTr != null) parentTr.children.RemoveAll(c => ReferenceEquals(c, this));
			parentTr = p;
			if (p != null) p.children.Add(this);
		}

		public int childCount { get { return children.Count; } }
		/// <summary>
		/// An index out of range throws the list's ArgumentOutOfRangeException in this stub, unlike
		/// Unity, which throws a UnityException for a child out of bounds.
		/// </summary>
		public Transform GetChild (int index) { return children[index]; }

		public Vector3 localPosition { get { return m_LocalPosition; } set { m_LocalPosition = value; } }
		public Quaternion localRotation { get { return m_LocalRotation; } set { m_LocalRotation = Quaternion.Normalize(value); } }

		public Vector3 position
		{
			get { return parentTr == null ? m_LocalPosition : parentTr.position + parentTr.rotation * m_LocalPosition; }
			set { m_LocalPosition = parentTr == null ? value : Quaternion.Inverse(parentTr.rotation) * (value - parentTr.position); }
		}

		public Quaternion rotation
		{
			get { return parentTr == null ? m_LocalRotation : parentTr.rotation * m_LocalRotation; }
			set { m_LocalRotation = Quaternion.Normalize(parentTr == null ? value : Quaternion.Inverse(parentTr.rotation) * value); }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public void Translate (Vector3 translation) { position += rotation * translation; }
		public void Translate (float x, float y, float z) { Translate(new Vector3(x, y, z)); }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;
		/// <summary>
		/// Only the one-type constructor exists here, unlike Unity's attribute, which also takes
		/// two or three types and stores them in m_Type1 and m_Type2.
		/// </summary>
		public RequireComponent (Type requiredComponent) { m_Type0 = requiredComponent; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }
}
