// Stand-in for the Unity engine: the scene lists, the frame loop the host runs, and what Unity does by reflection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>The host's entry: Frame runs one frame, Run runs frames for some seconds; Quit ends the loop.</summary>
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<KeyValuePair<float, Object>> destroys = new List<KeyValuePair<float, Object>>();
		internal class Invocation { public MonoBehaviour owner; public string method; public float due, rate; public int frame; }

		/// <summary>Set by Application.Quit: the host stops running frames.</summary>
		public static bool quit;
		/// <summary>Called at the end of the frame in which Application.LoadLevel named a level: the host builds it.</summary>
		public static Action<string> onLoadLevel;
		internal static System.Threading.Thread mainThread;
		internal static string pendingLevel;

		/// <summary>Runs frames of 1/targetFrameRate seconds at real pace for the given time; false once quit.</summary>
		public static bool Run(float seconds)
		{
			float step = 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 30);
			for (float t = 0f; t < seconds && !quit; t += step)
			{
				var sw = System.Diagnostics.Stopwatch.StartNew();
				Frame(step);
				int rest = (int)(step * 1000f - sw.ElapsedMilliseconds);
				if (rest > 0) System.Threading.Thread.Sleep(rest);
			}
			return !quit;
		}

		/// <summary>One frame: Start, FixedUpdate, Update, coroutines and Invoke, LateUpdate, end of frame, Destroy.</summary>
		public static void Frame(float deltaTime)
		{
			mainThread = mainThread ?? System.Threading.Thread.CurrentThread;
			Time.Advance(deltaTime);
			LoadLevel();	// a level named between frames (in the host's scene building) is there before the first Start
			MonoBehaviour[] list = behaviours.ToArray();
			foreach (MonoBehaviour b in list)
				if (!b.started && b.isActiveAndEnabled) { b.started = true; Call(b, "Start", null); }
			// FixedUpdate runs at most once a frame here, with the frame's own time. Unity runs it
			// once for each fixed step of Time.fixedDeltaTime that fits in the frame, which can be
			// zero or several times.
			if (Time.deltaTime > 0f) Each(list, "FixedUpdate");
			Resume(0);
			Each(list, "Update");
			Animation.Tick(Time.deltaTime);
			Resume(1);
			foreach (Invocation i in invokes.ToArray())
			{
				// as Unity's, one made in this frame runs in the next at the earliest
				if (!invokes.Contains(i) || Time.time < i.due || i.frame == Time.frameCount) continue;
				if (i.owner.destroyed || i.rate <= 0f) invokes.Remove(i); else i.due += i.rate;
				if (!i.owner.destroyed) Call(i.owner, i.method, null);
			}
			Each(list, "LateUpdate");
			GUI.BeginFrame();
			// OnGUI runs once a frame here. Unity calls it several times a frame, once for each
			// GUI event such as layout and repaint.
			Each(list, "OnGUI");
			GUI.pressing = null;
			Resume(2);
			foreach (var d in destroys.ToArray())
				if (d.Key <= Time.time) { destroys.Remove(d); DestroyNow(d.Value); }
			LoadLevel();
			Input.EndFrame();
		}

		static void LoadLevel()
		{
			if (pendingLevel == null) return;
			// No object of the current scene is destroyed here, unlike Unity's LoadLevel, which
			// unloads every object not marked DontDestroyOnLoad. Only onLoadLevel is told the
			// level's name.
			Application.loadedLevelName = pendingLevel;
			pendingLevel = null;
			if (onLoadLevel != null) onLoadLevel(Application.loadedLevelName);
		}

		static void Each(MonoBehaviour[] list, string method)
		{
			foreach (MonoBehaviour b in list) if (b.started && b.isActiveAndEnabled) Call(b, method, null);
		}

		// ---- messages by reflection, private ones too, as Unity finds them
		static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo[]> methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo[]>();
		static MethodInfo[] Methods(Type type, string name)
		{
			var key = new KeyValuePair<Type, string>(type, name);
			MethodInfo[] found;
			if (!methods.TryGetValue(key, out found))
			{
				var l = new List<MethodInfo>();
				for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (MethodInfo m in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
						if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition) l.Add(m);
				methods[key] = found = l.ToArray();
			}
			return found;
		}
		internal static object Invoke(MonoBehaviour b, string name, object arg)
		{
			MethodInfo[] ms = Methods(b.GetType(), name);
			MethodInfo m = Array.Find(ms, x => x.GetParameters().Length == (arg == null ? 0 : 1)
				&& (arg == null || x.GetParameters()[0].ParameterType.IsInstanceOfType(arg))) ?? (ms.Length > 0 ? ms[0] : null);
			if (m == null) return null;
			return m.Invoke(b, m.GetParameters().Length == 0 ? null : new object[] { arg });
		}
		/// <summary>Calls a message if the behaviour has it; an IEnumerator result runs as a coroutine.</summary>
		internal static bool Call(MonoBehaviour b, string name, object arg)
		{
			if (b == null || Methods(b.GetType(), name).Length == 0) return false;
			try
			{
				IEnumerator e = Invoke(b, name, arg) as IEnumerator;
				if (e != null) StartCoroutine(b, e, name);
			}
			catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException); }
			catch (Exception ex) { Debug.LogException(ex); }
			return true;
		}

		// ---- coroutines
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method)
		{
			if (!owner.gameObject.live)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { owner = owner, routine = routine, method = method };
			coroutines.Add(c);
			Step(c);
			return c;
		}
		static void Step(Coroutine c)
		{
			try
			{
				if (!c.routine.MoveNext()) { c.done = true; return; }
			}
			catch (Exception e) { Debug.LogException(e); c.done = true; return; }
			object w = c.routine.Current;
			c.frame = Time.frameCount + 1;
			if (w is WaitForSeconds) c.until = Time.time + ((WaitForSeconds)w).seconds;
			if (w is IEnumerator) w = StartCoroutine(c.owner, (IEnumerator)w, null);
			c.wait = w;
		}
		static bool Ready(Coroutine c, int phase)
		{
			object w = c.wait;
			if (w is WaitForFixedUpdate) return phase == 0;
			if (w is WaitForEndOfFrame) return phase == 2;
			if (phase != 1) return false;
			if (w is WaitForSeconds) return Time.time >= c.until;
			if (w is WWW) return ((WWW)w).isDone;
			if (w is Coroutine) return ((Coroutine)w).done;
			if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
			return Time.frameCount >= c.frame;
		}
		static void Resume(int phase)
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.owner.destroyed) c.done = true;
				if (!c.done && Ready(c, phase)) Step(c);
			}
			coroutines.RemoveAll(c => c.done);
		}

		// ---- life of objects and components
		internal static Component Attach(GameObject go, Component c)
		{
			foreach (RequireComponent r in c.GetType().GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type t in r.types) if (go.GetComponent(t) == null && Concrete(t)) go.AddComponent(t);
			c.m_go = go;
			go.components.Add(c);
			// Unity never fills a new component's fields. Here a component added to a placeholder
			// object gets blank values for its null serialized fields, made by Fill.
			if (go.placeholder) Fill(c);
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null && !go.asset)
			{
				behaviours.Add(b);
				if (go.activeInHierarchy) Activated(b);
			}
			return c;
		}
		static void Activated(MonoBehaviour b)
		{
			if (!b.awoken) { b.awoken = true; Call(b, "Awake", null); }
			if (b.enabled && !b.destroyed && b.gameObject.live) Enabled(b, true);
		}
		static void Deactivated(MonoBehaviour b)
		{
			Enabled(b, false);
			coroutines.ForEach(c => { if (c.owner == b) c.done = true; });
		}
		/// <summary>OnEnable and OnDisable, each once per change.</summary>
		internal static void Enabled(Behaviour b, bool on)
		{
			if (b.onEnableCalled == on || !(b is MonoBehaviour)) return;
			b.onEnableCalled = on;
			Call((MonoBehaviour)b, on ? "OnEnable" : "OnDisable", null);
		}
		static void Walk(Transform t, Action<GameObject> f) { f(t.gameObject); foreach (Transform c in t.children.ToArray()) Walk(c, f); }
		/// <summary>Makes a change to a tree and then tells the behaviours whose object came alive or went out.</summary>
		internal static void ChangeTree(Transform t, Action change)
		{
			var was = new Dictionary<GameObject, bool>();
			Walk(t, go => was[go] = go.live);
			change();
			Walk(t, go =>
			{
				bool now = go.live, before;
				if (!was.TryGetValue(go, out before) || before == now) return;
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour && !c.destroyed) { if (now) Activated((MonoBehaviour)c); else Deactivated((MonoBehaviour)c); }
			});
		}
		internal static void SetAsset(Transform t, bool asset)
		{
			Walk(t, go =>
			{
				if (go.asset == asset) return;
				go.asset = asset;
				if (asset) { objects.Remove(go); behaviours.RemoveAll(b => b.gameObject == go); }
				else
				{
					objects.Add(go);
					foreach (Component c in go.components) if (c is MonoBehaviour) behaviours.Add((MonoBehaviour)c);
				}
			});
		}
		static bool IsAsset(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj is Component ? ((Component)obj).gameObject : null);
			if (go == null || !go.asset) return false;
			Debug.LogError("Destroying assets is not permitted to avoid data loss: " + obj.name);
			return true;
		}
		internal static void Destroy(Object obj, float t)
		{
			if (obj && !IsAsset(obj)) destroys.Add(new KeyValuePair<float, Object>(t > 0f ? Time.time + t : float.MinValue, obj));
		}
		internal static void DestroyNow(Object obj, bool allowAssets = false)
		{
			if (!obj || (!allowAssets && IsAsset(obj))) return;
			GameObject go = obj as GameObject;
			Component comp = obj as Component;
			// Destroying a Transform is passed over silently here. Unity logs an error saying the
			// Transform can't be destroyed and the game object should be destroyed instead.
			if (comp is Transform) return;
			if (go != null)
			{
				Transform t = go.transform;
				if (t.m_parent != null) t.m_parent.children.Remove(t);
				Walk(t, g =>
				{
					foreach (Component c in g.components.ToArray()) Gone(c);
					g.destroyed = true;
					objects.Remove(g);
				});
			}
			else if (comp != null) { Gone(comp); comp.gameObject.components.Remove(comp); }
			else obj.destroyed = true;
		}
		static void Gone(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null)
			{
				if (b.gameObject.live) Deactivated(b);
				if (b.awoken) Call(b, "OnDestroy", null);
				behaviours.Remove(b);
				invokes.RemoveAll(i => i.owner == b);
			}
			c.destroyed = true;
		}

		// ---- Instantiate: a copy of the tree, its components' serialized fields copied, references inside remapped
		internal static Object Clone(Object original)
		{
			GameObject go = original as GameObject ?? (original is Component ? ((Component)original).gameObject : null);
			if (go == null) { Object o = original.ShallowCopy(); o.destroyed = false; o.name = original.name + "(Clone)"; return o; }
			var map = new Dictionary<Object, Object>();
			GameObject copy = Copy(go.transform, null, map).gameObject;
			copy.name = go.name + "(Clone)";
			copy.transform.localPosition = go.transform.position;
			copy.transform.localRotation = go.transform.rotation;
			foreach (var p in map) if (p.Key is Component && !(p.Key is Transform)) CopyFields(p.Key, p.Value, map);
			ChangeTree(copy.transform, () => SetAsset(copy.transform, false));
			return original is GameObject ? copy : map[original];
		}
		static Transform Copy(Transform src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject s = src.gameObject, go = new GameObject(s.name, true);
			go.tag = s.tag; go.layer = s.layer; go.m_active = s.m_active; go.placeholder = s.placeholder; go.fillDepth = s.fillDepth; go.absent = s.absent;
			Transform t = go.transform;
			t.localPosition = src.localPosition; t.localRotation = src.localRotation; t.localScale = src.localScale;
			map[s] = go; map[src] = t;
			if (parent != null) { t.m_parent = parent; parent.children.Add(t); }
			foreach (Component c in s.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.m_go = go;
				if (c is Behaviour) ((Behaviour)n).m_enabled = ((Behaviour)c).m_enabled;
				go.components.Add(n);
				map[c] = n;
			}
			foreach (Transform ch in src.children) Copy(ch, t, map);
			return t;
		}
		static readonly Assembly engine = typeof(Engine).Assembly;
		static IEnumerable<FieldInfo> Fields(Type type)
		{
			for (Type t = type; t != null && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (t.Assembly == engine ? t != typeof(MonoBehaviour) : Serialized(f)) yield return f;
		}
		static bool Serialized(FieldInfo f)
		{
			if (f.IsInitOnly || f.IsNotSerialized || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false))) return false;
			return SerializableType(f.FieldType);
		}
		static bool SerializableType(Type t)
		{
			if (t.IsArray) return t.GetArrayRank() == 1 && SerializableType(t.GetElementType());
			if (t.IsGenericType) return t.GetGenericTypeDefinition() == typeof(List<>) && SerializableType(t.GetGenericArguments()[0]);
			if (t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			return t.IsClass && !t.IsAbstract && t.IsSerializable && !typeof(Delegate).IsAssignableFrom(t) && (t.Namespace == null || !t.Namespace.StartsWith("System"));
		}
		static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
		{
			foreach (FieldInfo f in Fields(src.GetType())) f.SetValue(dst, CopyValue(f.GetValue(src), map, 0));
		}
		static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
		{
			if (v == null || v is string || v.GetType().IsValueType) return v;
			Object o = v as Object;
			if (o != null) { Object m; return map.TryGetValue(o, out m) ? m : o; }
			if (v is Array)
			{
				Array a = (Array)v, n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) n.SetValue(CopyValue(a.GetValue(i), map, depth), i);
				return n;
			}
			if (v is IList && v.GetType().IsGenericType)
			{
				IList n = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in (IList)v) n.Add(CopyValue(e, map, depth));
				return n;
			}
			// Once depth passes 7, a serializable object is shared with the original rather than
			// copied. Unity's serializer copies nested classes down to a depth of 10.
			if (depth > 7 || !SerializableType(v.GetType())) return v;
			object copy = Activator.CreateInstance(v.GetType(), true);
			for (Type t = v.GetType(); t != null && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (Serialized(f)) f.SetValue(copy, CopyValue(f.GetValue(v), map, depth + 1));
			return copy;
		}

		// ---- placeholders: objects made from a view file
		internal static bool Concrete(Type t)
		{
			return typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && !t.IsInterface && !t.ContainsGenericParameters;
		}
		internal static Transform MakeChild(Transform parent, string name)
		{
			GameObject p = parent.gameObject, go = new GameObject(name, p.asset);
			go.placeholder = true; go.layer = p.layer; go.fillDepth = p.fillDepth;
			go.transform.m_parent = parent;
			parent.children.Add(go.transform);
			return go.transform;
		}
		/// <summary>Fills the null serialized fields (and array elements) of a placeholder's component: blank children named after the field.</summary>
		internal static void Fill(Component c)
		{
			GameObject go = c.gameObject;
			if (go.fillDepth >= 3) return;
			foreach (FieldInfo f in Fields(c.GetType()))
			{
				if (f.DeclaringType.Assembly == engine) continue;
				object v = f.GetValue(c);
				Array a = v as Array;
				if (a != null && !a.GetType().GetElementType().IsValueType)
					for (int i = 0; i < a.Length; i++)
						if (a.GetValue(i) == null) a.SetValue(Blank(go, a.GetType().GetElementType(), f.Name + i), i);
				if (v is Object ? (Object)v : v != null) continue;
				// a field of a component type that the object itself holds (an input on its own label) points at it
				Component own = f.FieldType == typeof(Transform) ? null : Array.Find(go.GetComponents<Component>(), x => x != c && x.GetType() == f.FieldType);
				f.SetValue(c, own ?? Blank(go, f.FieldType, f.Name));
			}
		}
		internal static object Blank(GameObject go, Type t, string name)
		{
			if (t == typeof(string)) return "";
			if (t.IsArray) return Array.CreateInstance(t.GetElementType(), 0);
			if (t.IsValueType) return Activator.CreateInstance(t);
			if (t.IsGenericType || (t.IsClass && !typeof(Object).IsAssignableFrom(t)))
				try { return Activator.CreateInstance(t, true); } catch (MissingMethodException) { return null; }
			if (!typeof(Component).IsAssignableFrom(t) && t != typeof(GameObject)) return t.IsAbstract ? null : Placeholder.Blank(t, name);
			if (t != typeof(GameObject) && !Concrete(t)) return null;
			Transform child = go.transform.children.Find(x => x.gameObject.name == name) ?? MakeChild(go.transform, name);
			child.gameObject.fillDepth = go.fillDepth + 1;
			return t == typeof(GameObject) ? (object)child.gameObject : child.gameObject.GetComponent(t);
		}

		// ---- component types named by a string, across the loaded assemblies (the game's own are in Game)
		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
		internal static Type FindType(string name)
		{
			Type found;
			if (types.TryGetValue(name, out found)) return found;
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				found = a.GetType(name, false);
				if (found == null)
					try { found = Array.Find(a.GetTypes(), t => t.Name == name && typeof(Component).IsAssignableFrom(t)); }
					catch (Exception) { }
				if (found != null) break;
			}
			if (found == null) Debug.LogWarning("No component type named " + name);
			else types[name] = found;
			return found;
		}
		internal static string PathOf(Transform t) { return t.m_parent == null ? "/" + t.gameObject.name : PathOf(t.m_parent) + "/" + t.gameObject.name; }
	}
}
