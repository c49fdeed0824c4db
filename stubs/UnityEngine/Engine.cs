// Stand-in for Unity's player loop and scene manager: the one static world, life cycle messages, frames, Instantiate.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Every frame advances time by exactly this much times Time.timeScale, however much real
		/// time passed, and FixedUpdate runs exactly once per frame whenever timeScale is positive.
		/// Unity measures deltaTime from real time and can run FixedUpdate zero or several times in
		/// one frame.
		/// </summary>
		internal const float FrameTime = 0.02f;

		internal static readonly List<GameObject> sceneObjects = new List<GameObject>();
		internal static readonly List<Component> sceneComponents = new List<Component>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static bool building;
		static bool dirty;
		static string pendingScene;

		class Invocation { public MonoBehaviour target; public string method; public double due; public float rate; }
		static readonly List<Invocation> invokes = new List<Invocation>();

		class PendingDestroy { public Object obj; public double due; }
		static readonly List<PendingDestroy> destroys = new List<PendingDestroy>();

		// ---------- host-facing API ----------

		public static void RegisterScene (string name, Action build) { scenes[name] = build; }

		public static void LoadScene (string name)
		{
			if (!scenes.TryGetValue(name, out Action build))
			{
				SceneError(name);
				return;
			}
			foreach (GameObject go in sceneObjects.ToArray())
				if (!go.destroyed && go.transform.parent == null) DestroyNow(go);
			Compact();
			invokes.Clear();
			destroys.Clear();
			Physics.Clear();
			pendingScene = null;
			Application.loadedLevelName = name;
			building = true;
			try { build(); }
			finally { building = false; }
			foreach (Component c in sceneComponents.ToArray())
				AwakeAndEnable(c);
		}

		/// <summary>
		/// Runs one frame; true when it ended by loading a scene, whose first frame is still to come.
		/// </summary>
		public static bool Frame ()
		{
			if (Time.timeScale > 0f)
			{
				Time.deltaTime = FrameTime * Time.timeScale;
				Time.timeD += Time.deltaTime;
			}
			else Time.deltaTime = 0f;

			Component[] comps = sceneComponents.ToArray();
			foreach (Component c in comps)
				if (c.enableState && !c.started && !c.destroyed)
				{
					c.started = true;
					Call(c, "Start");
				}
			if (Time.timeScale > 0f)
			{
				Broadcast(comps, "FixedUpdate");
				Physics.Step();
			}
			Broadcast(comps, "Update");
			if (Time.timeScale > 0f) RunInvokes();
			Broadcast(sceneComponents.ToArray(), "LateUpdate");
			GUI.BeginPass();
			try
			{
				// Each enabled, started component gets OnGUI once per frame here. Unity calls
				// OnGUI once per GUI event, so that is at least a layout pass and a repaint pass
				// every frame.
				foreach (Component c in sceneComponents.ToArray())
					if (c.enableState && c.started && !c.destroyed && HasMethod(c, "OnGUI"))
					{
						GUI.BeginCall();
						Call(c, "OnGUI");
					}
			}
			finally { GUI.EndPass(); }
			RunDestroys();
			string s = pendingScene;
			if (s != null)
			{
				pendingScene = null;
				LoadScene(s);
			}
			Input.EndFrame();
			Compact();
			return s != null;
		}

		public static GameObject Asset (GameObject go)
		{
			MarkAsset(go);
			return go;
		}

		public static List<GameObject> SceneObjects ()
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in sceneObjects)
				if (!go.destroyed) list.Add(go);
			return list;
		}

		public static T Find<T> () where T : Component { return (T)FindActive(typeof(T)); }

		public static Component FindComponent (string typeName)
		{
			foreach (Component c in sceneComponents)
				if (!c.destroyed && c.GetType().Name == typeName && c.go.activeInHierarchy) return c;
			return null;
		}

		public static void Reset ()
		{
			foreach (GameObject go in sceneObjects) go.destroyed = true;
			foreach (Component c in sceneComponents) c.destroyed = true;
			sceneObjects.Clear();
			sceneComponents.Clear();
			invokes.Clear();
			destroys.Clear();
			Physics.Clear();
			pendingScene = null;
			building = false;
			Time.Reset();
			Input.Reset();
			GUI.Reset();
			Application.HasQuit = false;
			Application.loadedLevelName = "";
			AudioListener.volume = 1f;
			AudioListener.pause = false;
			Random.Reset();
			PlayerPrefs.Reset();
		}

		// ---------- world ----------

		internal static void Register (GameObject go) { sceneObjects.Add(go); }
		internal static void Register (Component c) { sceneComponents.Add(c); }

		internal static void MarkAsset (GameObject go)
		{
			if (go.isAsset) return;
			go.isAsset = true;
			sceneObjects.RemoveAll(g => ReferenceEquals(g, go));
			sceneComponents.RemoveAll(c => ReferenceEquals(c.go, go));
			foreach (Transform child in go.transform.children) MarkAsset(child.go);
		}

		static void Compact ()
		{
			if (!dirty) return;
			dirty = false;
			sceneObjects.RemoveAll(g => g.destroyed || g.isAsset);
			sceneComponents.RemoveAll(c => c.destroyed || c.go.isAsset);
		}

		internal static Object FindActive (Type type)
		{
			if (type == typeof(GameObject))
			{
				foreach (GameObject go in sceneObjects)
					if (!go.destroyed && !go.isAsset && go.activeInHierarchy) return go;
				return null;
			}
			foreach (Component c in sceneComponents)
				if (!c.destroyed && !c.go.isAsset && type.IsInstanceOfType(c) && c.go.activeInHierarchy) return c;
			return null;
		}

		static void SceneError (string name)
		{
			Console.WriteLine("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
		}

		internal static void RequestScene (string name)
		{
			if (!scenes.ContainsKey(name)) { SceneError(name); return; }
			pendingScene = name;
		}

		// ---------- components and life cycle ----------

		internal static Component AddComponent (GameObject go, Type type)
		{
			if (go.destroyed) return null;
			if (type == typeof(Transform)) return go.transform;
			foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				Type req = rc.m_Type0;
				if (req == null || !typeof(Component).IsAssignableFrom(req)) continue;
				bool present = false;
				foreach (Component c in go.components)
					if (!c.destroyed && req.IsInstanceOfType(c)) { present = true; break; }
				if (!present && !req.IsAbstract) AddComponent(go, req);
			}
			Component comp = NewComponent(go, type);
			if (!go.isAsset && !building) AwakeAndEnable(comp);
			return comp;
		}

		static Component NewComponent (GameObject go, Type type)
		{
			Component comp = (Component)Activator.CreateInstance(type, true);
			comp.go = go;
			go.components.Add(comp);
			if (go.isAsset) return comp;
			Register(comp);
			return comp;
		}

		static void AwakeAndEnable (Component c)
		{
			if (c.destroyed || c.go.isAsset || !c.go.activeInHierarchy) return;
			if (!c.awoken)
			{
				c.awoken = true;
				Call(c, "Awake");
			}
			UpdateEnableState(c);
		}

		/// Runs Awake for not-yet-awoken components that became active, and OnEnable/OnDisable on state changes.
		internal static void Activate (GameObject go)
		{
			if (building || go.isAsset || go.destroyed) return;
			foreach (Component c in go.components.ToArray())
			{
				if (!c.awoken) AwakeAndEnable(c);
				else UpdateEnableState(c);
			}
			foreach (Transform child in go.transform.children.ToArray()) Activate(child.go);
		}

		internal static void UpdateEnableState (Component c)
		{
			bool should = c.awoken && !c.destroyed && !c.go.isAsset && c.go.activeInHierarchy
				&& (!(c is Behaviour b) || b.enabled);
			if (should == c.enableState) return;
			c.enableState = should;
			Call(c, should ? "OnEnable" : "OnDisable");
		}

		static void Broadcast (Component[] comps, string message)
		{
			foreach (Component c in comps)
				if (c.enableState && c.started && !c.destroyed) Call(c, message);
		}

		// ---------- messages ----------

		static readonly Dictionary<(Type, string), MethodInfo[]> methodCache = new Dictionary<(Type, string), MethodInfo[]>();
		static readonly MethodInfo[] none = new MethodInfo[0];

		/// The methods named so on the most derived type that declares any, public or private.
		static MethodInfo[] Methods (Type type, string name)
		{
			if (methodCache.TryGetValue((type, name), out MethodInfo[] found)) return found;
			found = none;
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
			{
				if (t.Assembly == typeof(Engine).Assembly) continue;
				List<MethodInfo> list = new List<MethodInfo>();
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition) list.Add(m);
				if (list.Count > 0) { found = list.ToArray(); break; }
			}
			methodCache[(type, name)] = found;
			return found;
		}

		static bool HasMethod (Component c, string name) { return Methods(c.GetType(), name).Length > 0; }

		/// Calls the message on c; false if c has no such method. Exceptions are logged, as Unity does.
		internal static bool Call (Component c, string name, object arg = null, bool hasArg = false)
		{
			MethodInfo[] ms = Methods(c.GetType(), name);
			if (ms.Length == 0) return false;
			MethodInfo m = ms[0];
			foreach (MethodInfo cand in ms)
				if (cand.GetParameters().Length == (hasArg ? 1 : 0)) { m = cand; break; }
			ParameterInfo[] ps = m.GetParameters();
			object[] args = null;
			if (ps.Length == 1)
			{
				object a = arg;
				Type pt = ps[0].ParameterType;
				if (a == null && pt.IsValueType) a = Activator.CreateInstance(pt);
				else if (a != null && !pt.IsInstanceOfType(a))
				{
					try { a = Convert.ChangeType(a, pt); }
					catch (Exception) { Console.WriteLine("Failed to call function " + name + " of class " + c.GetType().Name); return true; }
				}
				args = new object[] { a };
			}
			try { m.Invoke(c, args); }
			catch (TargetInvocationException e) { LogException(e.InnerException ?? e); }
			return true;
		}

		/// <summary>
		/// Only the exception type, the message and the first stack line are printed here, while
		/// Unity's console keeps the whole stack trace.
		/// </summary>
		internal static void LogException (Exception e)
		{
			string where = "";
			if (e.StackTrace != null)
			{
				string first = e.StackTrace.Split('\n')[0].Trim();
				where = "\n  " + first;
			}
			Console.WriteLine(e.GetType().Name + ": " + e.Message + where);
		}

		internal static void SendMessage (GameObject go, string name, object arg, bool hasArg, bool broadcast)
		{
			bool received = Deliver(go, name, arg, hasArg, broadcast);
			if (!received)
				Console.WriteLine((broadcast ? "BroadcastMessage " : "SendMessage ") + name + " has no receiver!");
		}

		static bool Deliver (GameObject go, string name, object arg, bool hasArg, bool broadcast)
		{
			if (go.destroyed || !go.activeInHierarchy) return false;
			bool received = false;
			foreach (Component c in go.components.ToArray())
				if (!c.destroyed && Call(c, name, arg, hasArg)) received = true;
			if (broadcast)
				foreach (Transform child in go.transform.children.ToArray())
					if (Deliver(child.go, name, arg, hasArg, true)) received = true;
			return received;
		}

		/// Physics messages: no receiver is fine, disabled behaviours get them too (as in Unity).
		internal static void SendQuiet (GameObject go, string name, object arg)
		{
			if (go.destroyed || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray())
				if (!c.destroyed) Call(c, name, arg, true);
		}

		// ---------- Invoke ----------

		internal static void AddInvoke (MonoBehaviour target, string method, float delay, float rate)
		{
			invokes.Add(new Invocation { target = target, method = method, due = Time.timeD + delay, rate = rate });
		}

		internal static void CancelInvokes (MonoBehaviour target, string method = null)
		{
			invokes.RemoveAll(i => ReferenceEquals(i.target, target) && (method == null || i.method == method));
		}

		static void RunInvokes ()
		{
			Invocation[] due = invokes.ToArray();
			Array.Sort(due, (a, b) => a.due.CompareTo(b.due) != 0 ? a.due.CompareTo(b.due) : invokes.IndexOf(a).CompareTo(invokes.IndexOf(b)));
			foreach (Invocation inv in due)
			{
				if (!invokes.Contains(inv)) continue;
				if (Object.IsNull(inv.target)) { invokes.Remove(inv); continue; }
				if (inv.due > Time.timeD + 1e-5) continue;
				if (inv.rate > 0f) inv.due += inv.rate;
				else invokes.Remove(inv);
				if (Methods(inv.target.GetType(), inv.method).Length == 0)
					Console.WriteLine("Trying to Invoke method: " + inv.target.GetType().Name + "." + inv.method + " couldn't be called.");
				else Call(inv.target, inv.method);
			}
		}

		// ---------- Destroy ----------

		internal static void QueueDestroy (Object obj, float delay)
		{
			if (Object.IsNull(obj)) return;
			if ((obj is GameObject g && g.isAsset) || (obj is Component c && c.go.isAsset))
			{
				Console.WriteLine("Destroying assets is not permitted to avoid data loss.");
				return;
			}
			destroys.Add(new PendingDestroy { obj = obj, due = Time.timeD + delay });
		}

		static void RunDestroys ()
		{
			foreach (PendingDestroy d in destroys.ToArray())
			{
				if (d.due > Time.timeD + 1e-5) continue;
				destroys.Remove(d);
				if (Object.IsNull(d.obj)) continue;
				if (d.obj is GameObject go) DestroyNow(go);
				else if (d.obj is Transform) Console.WriteLine("Can't destroy Transform component of '" + d.obj.name + "'.");
				else if (d.obj is Component c) DestroyComponent(c);
				else d.obj.destroyed = true;
			}
		}

		static void DestroyNow (GameObject go)
		{
			go.transform.SetParentRaw(null);
			Dispose(go);
		}

		static void Dispose (GameObject go)
		{
			foreach (Transform child in go.transform.children.ToArray()) Dispose(child.go);
			foreach (Component c in go.components.ToArray()) DestroyComponent(c);
			go.destroyed = true;
			dirty = true;
		}

		static void DestroyComponent (Component c)
		{
			if (c.destroyed) return;
			if (c.enableState)
			{
				c.enableState = false;
				Call(c, "OnDisable");
			}
			if (c.awoken) Call(c, "OnDestroy");
			c.destroyed = true;
			if (!(c is Transform)) c.go.components.RemoveAll(x => ReferenceEquals(x, c));
			dirty = true;
		}

		// ---------- Instantiate ----------

		internal static Object Clone (Object original, Vector3 position, Quaternion rotation)
		{
			if (Object.IsNull(original))
				throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject root = original is Component oc ? oc.go : original as GameObject;
			if (root == null)
			{
				Object copy = (Object)CloneMember.Invoke(original, null);
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject cloneRoot = CopyHierarchy(root, null, map);
			foreach (KeyValuePair<object, object> pair in new List<KeyValuePair<object, object>>(map))
				if (pair.Key is Component src && !(src is Transform))
					CopyFields(src, (Component)pair.Value, map);
			cloneRoot.name = root.name + "(Clone)";
			cloneRoot.transform.position = position;
			cloneRoot.transform.rotation = rotation;
			if (!building)
				foreach (Component c in AllComponents(cloneRoot)) AwakeAndEnable(c);
			return (Object)map[original];
		}

		static GameObject CopyHierarchy (GameObject src, Transform parent, Dictionary<object, object> map)
		{
			GameObject go = new GameObject(src.name);
			go.tag = src.tag;
			go.SetActiveRaw(src.activeSelf);
			map[src] = go;
			map[src.transform] = go.transform;
			if (parent != null) go.transform.SetParentRaw(parent);
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			foreach (Component c in src.components)
				if (!(c is Transform) && !c.destroyed) map[c] = NewComponent(go, c.GetType());
			foreach (Transform child in src.transform.children)
				if (!child.go.destroyed) CopyHierarchy(child.go, go.transform, map);
			return go;
		}

		static List<Component> AllComponents (GameObject go, List<Component> list = null)
		{
			list = list ?? new List<Component>();
			list.AddRange(go.components);
			foreach (Transform child in go.transform.children) AllComponents(child.go, list);
			return list;
		}

		static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();
		static readonly MethodInfo CloneMember = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

		/// Instance fields from the concrete type up to (not including) Component, without [NonSerialized] ones.
		static FieldInfo[] Fields (Type type, Type stop)
		{
			if (fieldCache.TryGetValue(type, out FieldInfo[] fs)) return fs;
			List<FieldInfo> list = new List<FieldInfo>();
			for (Type t = type; t != null && t != stop && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
#pragma warning disable SYSLIB0050
					if ((f.Attributes & FieldAttributes.NotSerialized) == 0) list.Add(f);
#pragma warning restore SYSLIB0050
			fs = list.ToArray();
			fieldCache[type] = fs;
			return fs;
		}

		static readonly object Keep = new object();

		/// <summary>
		/// Every field found by Fields is copied, including private fields that lack
		/// [SerializeField]. Unity's Instantiate copies only serialized fields, which are public
		/// fields or fields marked [SerializeField], so other private fields start at their
		/// defaults in a Unity clone but keep the source's values here.
		/// </summary>
		static void CopyFields (object src, object dst, Dictionary<object, object> map)
		{
			foreach (FieldInfo f in Fields(src.GetType(), typeof(Component)))
			{
				object v = Remap(f.GetValue(src), map, 0);
				if (!ReferenceEquals(v, Keep)) f.SetValue(dst, v);
			}
		}

		static object Remap (object v, Dictionary<object, object> map, int depth)
		{
			if (v == null || v is string || v.GetType().IsPrimitive || v.GetType().IsEnum) return v;
			if (v is Object o) return map.TryGetValue(o, out object copy) ? copy : o;
			if (depth > 8) return v;
			Type t = v.GetType();
			if (v is Array arr)
			{
				Array res = Array.CreateInstance(t.GetElementType(), arr.Length);
				for (int i = 0; i < arr.Length; i++)
				{
					object e = Remap(arr.GetValue(i), map, depth + 1);
					res.SetValue(ReferenceEquals(e, Keep) ? arr.GetValue(i) : e, i);
				}
				return res;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				System.Collections.IList src = (System.Collections.IList)v;
				System.Collections.IList res = (System.Collections.IList)Activator.CreateInstance(t);
				foreach (object e in src)
				{
					object r = Remap(e, map, depth + 1);
					res.Add(ReferenceEquals(r, Keep) ? e : r);
				}
				return res;
			}
			if (t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t)
				&& (t.Namespace == null || !t.Namespace.StartsWith("System")))
			{
				object copy = CloneMember.Invoke(v, null);
				foreach (FieldInfo f in Fields(t, null))
					if (!f.FieldType.IsPrimitive)
					{
						object fv = Remap(f.GetValue(v), map, depth + 1);
						if (!ReferenceEquals(fv, Keep)) f.SetValue(copy, fv);
					}
				return copy;
			}
			// Unity does not serialize other reference types (dictionaries, delegates...): the copy keeps its own.
			return t.IsValueType ? v : Keep;
		}
	}
}
