// Stand-in for Unity's player loop (UnityEngine, stand-in only): frames, levels, messages, coroutines, destroy, Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Every frame advances time by this fixed 1/30 s, unlike Unity, where each frame's delta
		/// follows the real time that frame took.
		/// </summary>
		public const float FrameTime = 1f / 30f;
		const double Eps = 1e-6;
		const BindingFlags Declared = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		static readonly List<GameObject> s_Objects = new List<GameObject>();
		static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, double>> s_Destroys = new List<KeyValuePair<Object, double>>();
		static readonly HashSet<Object> s_Dying = new HashSet<Object>(ReferenceEqualityComparer.Instance);
		static readonly List<KeyValuePair<string, Action>> s_Levels = new List<KeyValuePair<string, Action>>();
		static readonly Dictionary<(Type, string, int), MethodInfo> s_Messages = new Dictionary<(Type, string, int), MethodInfo>();
		static readonly Dictionary<Type, PropertyInfo> s_IsDone = new Dictionary<Type, PropertyInfo>();
		static readonly object[] NoArgs = new object[0];

		// ---------------------------------------------------------------- stand-in-only API

		/// Live root objects, in creation order (prefabs from asset bundles are not in the scene).
		public static IEnumerable<GameObject> Roots {
			get {
				List<GameObject> r = new List<GameObject>();
				foreach (GameObject go in s_Objects)
					if (go.IsAlive && (object)go.transform.m_Parent == null && !go.m_IsAsset) r.Add(go);
				return r;
			}
		}

		public static IEnumerable<string> Levels {
			get {
				List<string> r = new List<string>();
				foreach (KeyValuePair<string, Action> l in s_Levels) r.Add(l.Key);
				return r;
			}
		}

		/// Registers a scene builder.
		public static void RegisterLevel(string name, Action build)
		{
			int i = s_Levels.FindIndex(l => l.Key == name);
			if (i >= 0) s_Levels[i] = new KeyValuePair<string, Action>(name, build);
			else s_Levels.Add(new KeyValuePair<string, Action>(name, build));
		}

		/// One frame: time, input, physics, Start, Update, coroutines, animators, audio,
		/// LateUpdate, OnGUI, due destroys, end of input frame.
		public static void Step()
		{
			Time.Advance(FrameTime);
			float dt = Time.deltaTime;
			Hook(Input.BeginFrame);
			// Physics steps exactly once per frame with that frame's delta, and no FixedUpdate
			// message is sent; Unity runs physics and FixedUpdate on their own fixed timestep,
			// zero or more times per frame.
			Hook(() => Physics2D.Step(dt));
			RunStarts();
			ForBehaviours("Update");
			RunCoroutines();
			Hook(() => Animator.UpdateAll(dt));
			Hook(() => AudioSource.UpdateAll(Time.unscaledDeltaTime));
			ForBehaviours("LateUpdate");
			Hook(GUI.BeginFrame);
			// OnGUI is called once per frame here; Unity calls it at least twice per frame, for
			// the layout and repaint events, and again for each input event.
			ForBehaviours("OnGUI");
			RunDestroys();
			Hook(Input.EndFrame);
		}

		/// Frames until that much unscaled time has passed.
		public static void Run(float seconds)
		{
			int n = (int)Math.Ceiling(seconds / FrameTime - 1e-4);
			for (int i = 0; i < n; i++) Step();
		}

		/// Drops every object at once (no messages), every pending Start, coroutine and destroy, time,
		/// levels, Resources placeholders and the other stand-ins' static state.
		public static void Reset()
		{
			foreach (GameObject go in s_Objects) {
				foreach (Component c in go.m_Components) c.m_Destroyed = true;
				go.m_Destroyed = true;
			}
			s_Objects.Clear();
			s_Behaviours.Clear();
			s_Coroutines.Clear();
			s_Destroys.Clear();
			s_Dying.Clear();
			s_Levels.Clear();
			Time.Reset();
			Application.loadedLevelName = "";
			Resources.Clear();
			Input.Reset();
			Physics2D.Reset();
			Animator.Reset();
			AudioSource.Reset();
			GUI.Reset();
			Camera.Reset();
			AssetBundle.Reset();
		}

		// ---------------------------------------------------------------- frame phases

		static void Hook(Action a)
		{
			try { a(); } catch (Exception e) { Debug.LogException(e); }
		}

		static void RunStarts()
		{
			for (int pass = 0; pass < 100; pass++) {
				bool any = false;
				foreach (MonoBehaviour mb in s_Behaviours.ToArray()) {
					if (mb.m_Started || !mb.m_Awoken || !mb.isActiveAndEnabled) continue;
					mb.m_Started = true;
					any = true;
					Call(mb, "Start");
				}
				if (!any) break;
			}
		}

		static void ForBehaviours(string message)
		{
			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
				if (mb.m_Started && mb.isActiveAndEnabled) Call(mb, message);
		}

		static void RunDestroys()
		{
			for (int pass = 0; pass < 10; pass++) {
				double now = Time.timeD + Eps;
				List<KeyValuePair<Object, double>> due = s_Destroys.FindAll(p => p.Value <= now);
				if (due.Count == 0) break;
				s_Destroys.RemoveAll(p => p.Value <= now);
				foreach (KeyValuePair<Object, double> p in due) DestroyNow(p.Key);
			}
		}

		// ---------------------------------------------------------------- objects and lifecycle

		internal static void Register(GameObject go) { s_Objects.Add(go); }

		/// Live objects (prefab assets too: they are never active in hierarchy), in creation order.
		internal static List<GameObject> AllObjects() { return s_Objects.FindAll(go => go.IsAlive); }

		/// The object and its descendants, depth first.
		internal static List<GameObject> Tree(GameObject root)
		{
			List<GameObject> r = new List<GameObject>();
			AddTree(root.transform, r);
			return r;
		}

		static void AddTree(Transform t, List<GameObject> r)
		{
			r.Add(t.gameObject);
			foreach (Transform c in t.m_Children) AddTree(c, r);
		}

		static bool IsEnabled(Component c)
		{
			Behaviour b = c as Behaviour;
			return (object)b == null || b.m_Enabled;
		}

		internal static Component AddComponent(GameObject go, Type type, bool wake)
		{
			if (!go) throw new NullReferenceException("The GameObject has been destroyed but you are still trying to add a component to it.");
			if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract || type == typeof(Transform)) {
				Debug.LogError("AddComponent asking for invalid type '" + type + "'");
				return null;
			}
			foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true)) {
				// Only the first type named by a RequireComponent attribute is added here; Unity
				// also adds the second and third types when the attribute names them.
				Type need = rc.m_Type0;
				if (need != null && !need.IsAbstract && go.GetComponent(need) == null) AddComponent(go, need, wake);
			}
			Component c = Attach(go, type);
			if (wake && go.activeInHierarchy) Wake(c);
			return c;
		}

		static Component Attach(GameObject go, Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.m_GameObject = go;
			go.m_Components.Add(c);
			MonoBehaviour mb = c as MonoBehaviour;
			if ((object)mb != null) s_Behaviours.Add(mb);
			return c;
		}

		/// Awake (once) then OnEnable, while the object stays active.
		static void Wake(Component c)
		{
			if (!c.IsAlive || !c.m_GameObject.activeInHierarchy) return;
			if (!c.m_Awoken) {
				c.m_Awoken = true;
				Call(c, "Awake");
			}
			if (IsEnabled(c) && !c.m_EnableSent && c.IsAlive && c.m_GameObject.activeInHierarchy) {
				c.m_EnableSent = true;
				Call(c, "OnEnable");
			}
		}

		internal static void ActiveChanged(GameObject go, bool wasActive)
		{
			bool now = go.activeInHierarchy;
			if (!wasActive && now) Activate(go);
			else if (wasActive && !now) Deactivate(go);
		}

		static void Activate(GameObject go)
		{
			if (!go.IsAlive || !go.activeInHierarchy) return;
			foreach (Component c in go.m_Components.ToArray()) Wake(c);
			foreach (Transform ch in go.transform.m_Children.ToArray())
				if (ch.gameObject.m_ActiveSelf) Activate(ch.gameObject);
		}

		static void Deactivate(GameObject go)
		{
			if (!go.IsAlive || go.activeInHierarchy) return;
			foreach (Component c in go.m_Components.ToArray()) {
				if (c.m_EnableSent) {
					c.m_EnableSent = false;
					Call(c, "OnDisable");
				}
				MonoBehaviour mb = c as MonoBehaviour;
				if ((object)mb != null) StopCoroutines(mb, null);
			}
			foreach (Transform ch in go.transform.m_Children.ToArray())
				if (ch.gameObject.m_ActiveSelf) Deactivate(ch.gameObject);
		}

		internal static void EnabledChanged(Behaviour b)
		{
			if (!b.IsAlive || !b.m_Awoken) return;
			if (b.m_Enabled) {
				if (!b.m_EnableSent && b.m_GameObject.activeInHierarchy) {
					b.m_EnableSent = true;
					Call(b, "OnEnable");
				}
			} else if (b.m_EnableSent) {
				b.m_EnableSent = false;
				Call(b, "OnDisable");
			}
		}

		internal static void SetParent(Transform t, Transform parent, bool worldPositionStays)
		{
			if ((object)parent != null && parent.IsChildOf(t)) {
				Debug.LogError("Can't make '" + t.name + "' a child of its own descendant '" + parent.name + "'.");
				return;
			}
			if (ReferenceEquals(t.m_Parent, parent)) return;
			GameObject go = t.gameObject;
			bool was = go.activeInHierarchy;
			Vector3 pos = t.position, scale = t.lossyScale;
			Quaternion rot = t.rotation;
			if ((object)t.m_Parent != null) t.m_Parent.m_Children.Remove(t);
			t.m_Parent = parent;
			if ((object)parent != null) parent.m_Children.Add(t);
			if (worldPositionStays) {
				t.position = pos;
				t.rotation = rot;
				Vector3 ps = (object)parent == null ? Vector3.one : parent.lossyScale;
				t.m_LocalScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
			}
			ActiveChanged(go, was);
		}

		static float Div(float a, float b) { return b == 0f ? 0f : a / b; }

		/// A GameObject registered as a prefab leaves the scene: never active in hierarchy, not a root.
		internal static void MakeAsset(GameObject go)
		{
			if (go.m_IsAsset || !go) return;
			if ((object)go.transform.m_Parent != null) SetParent(go.transform, null, true);
			bool was = go.activeInHierarchy;
			go.m_IsAsset = true;
			ActiveChanged(go, was);
		}

		// ---------------------------------------------------------------- destroy

		internal static void DestroyLater(Object obj, float t)
		{
			if (!obj) return;
			s_Destroys.Add(new KeyValuePair<Object, double>(obj, Time.timeD + t));
		}

		/// OnDisable (of whatever got OnEnable), then OnDestroy (of whatever got Awake), then gone.
		internal static void DestroyNow(Object obj)
		{
			if (!obj || s_Dying.Contains(obj)) return;
			s_Dying.Add(obj);
			try {
				GameObject go = obj as GameObject;
				Component comp = obj as Component;
				if ((object)go != null) DestroyTree(go);
				else if ((object)comp != null) DestroyComponent(comp);
				else obj.m_Destroyed = true;
			} finally {
				s_Dying.Remove(obj);
			}
		}

		static void DestroyTree(GameObject root)
		{
			List<GameObject> tree = Tree(root);
			foreach (GameObject g in tree)
				foreach (Component c in g.m_Components.ToArray())
					if (c.m_EnableSent) {
						c.m_EnableSent = false;
						Call(c, "OnDisable");
					}
			foreach (GameObject g in tree)
				foreach (Component c in g.m_Components.ToArray()) {
					MonoBehaviour mb = c as MonoBehaviour;
					if ((object)mb != null) StopCoroutines(mb, null);
				}
			foreach (GameObject g in tree)
				foreach (Component c in g.m_Components.ToArray())
					if (c.m_Awoken && !c.m_Destroyed) Call(c, "OnDestroy");
			foreach (GameObject g in tree) {
				foreach (Component c in g.m_Components) {
					c.m_Destroyed = true;
					if (c is MonoBehaviour) s_Behaviours.Remove((MonoBehaviour)c);
				}
				g.m_Destroyed = true;
				s_Objects.Remove(g);
			}
			Transform t = root.transform;
			if ((object)t.m_Parent != null) {
				t.m_Parent.m_Children.Remove(t);
				t.m_Parent = null;
			}
		}

		static void DestroyComponent(Component c)
		{
			if (c is Transform) {
				Debug.LogError("Destroying the transform component is not allowed.");
				return;
			}
			if (c.m_EnableSent) {
				c.m_EnableSent = false;
				Call(c, "OnDisable");
			}
			MonoBehaviour mb = c as MonoBehaviour;
			if ((object)mb != null) StopCoroutines(mb, null);
			if (c.m_Awoken) Call(c, "OnDestroy");
			c.m_Destroyed = true;
			c.m_GameObject.m_Components.Remove(c);
			if ((object)mb != null) s_Behaviours.Remove(mb);
		}

		// ---------------------------------------------------------------- levels

		internal static void LoadLevel(string name)
		{
			int i = s_Levels.FindIndex(l => l.Key == name);
			// A known level loads at once, inside this call: the old roots are destroyed and the
			// new level is built before it returns, whereas Unity does not finish a level load
			// within the call.
			if (i < 0) Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
			else Load(i);
		}

		/// Destroys the roots not kept by DontDestroyOnLoad (at once), names the level (so the new objects'
		/// Awake sees it), builds it, then sends OnLevelWasLoaded(index) to the active behaviours.
		static void Load(int index)
		{
			foreach (GameObject root in Roots)
				if (!root.m_DontDestroy) DestroyNow(root);
			Application.loadedLevelName = s_Levels[index].Key;
			s_Levels[index].Value();
			object[] args = { index };
			foreach (MonoBehaviour mb in s_Behaviours.ToArray()) {
				if (!mb.IsAlive || !mb.m_GameObject.activeInHierarchy) continue;
				MethodInfo m = FindMessage(mb.GetType(), "OnLevelWasLoaded", 1);
				if (m != null) Invoke(mb, m, args);
			}
		}

		// ---------------------------------------------------------------- messages

		/// The most derived method of that name and arity, any access level, base classes included.
		static MethodInfo FindMessage(Type type, string name, int argc)
		{
			var key = (type, name, argc);
			MethodInfo found;
			if (s_Messages.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && !IsEngineBase(t); t = t.BaseType) {
				foreach (MethodInfo m in t.GetMethods(Declared))
					if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length == argc) {
						found = m;
						break;
					}
				if (found != null) break;
			}
			s_Messages[key] = found;
			return found;
		}

		static bool IsEngineBase(Type t)
		{
			return t == typeof(MonoBehaviour) || t == typeof(Behaviour) || t == typeof(Component)
				|| t == typeof(ScriptableObject) || t == typeof(Object) || t == typeof(object);
		}

		/// Sends a message with no argument, if the object has it; an IEnumerator result runs as a coroutine.
		internal static void Call(Object target, string message)
		{
			MethodInfo m = FindMessage(target.GetType(), message, 0);
			if (m != null) Invoke(target, m, NoArgs);
		}

		static MethodInfo Receiver(Type type, string name, bool hasArg)
		{
			return hasArg ? FindMessage(type, name, 1) ?? FindMessage(type, name, 0)
				: FindMessage(type, name, 0) ?? FindMessage(type, name, 1);
		}

		/// The argument list for m: none, the value (converted if it must be), or the parameter's default.
		static bool Arguments(MethodInfo m, object value, out object[] args)
		{
			ParameterInfo[] ps = m.GetParameters();
			args = NoArgs;
			if (ps.Length == 0) return true;
			Type p = ps[0].ParameterType;
			object v = value;
			if (v == null) v = p.IsValueType ? Activator.CreateInstance(p) : null;
			else if (!p.IsInstanceOfType(v)) {
				try {
					v = p.IsEnum ? Enum.ToObject(p, v) : Convert.ChangeType(v, p);
				} catch (Exception) {
					Debug.LogError("Failed to call function " + m.Name + " of class " + m.DeclaringType.Name + ": the argument is a " + value.GetType().Name + ".");
					return false;
				}
			}
			args = new object[] { v };
			return true;
		}

		static void Invoke(Object target, MethodInfo m, object[] args)
		{
			try {
				IEnumerator e = m.Invoke(target, args) as IEnumerator;
				MonoBehaviour mb = target as MonoBehaviour;
				if (e != null && (object)mb != null) StartCoroutine(mb, e);
			} catch (TargetInvocationException e) {
				Debug.LogException(e.InnerException ?? e);
			}
		}

		/// direction 0: this object; 1: it and its active descendants.
		internal static void Send(GameObject go, string name, object value, bool hasArg, SendMessageOptions options, int direction)
		{
			List<GameObject> targets;
			if (direction > 0) {
				targets = Tree(go).FindAll(g => ReferenceEquals(g, go) || g.activeInHierarchy);
			} else {
				targets = new List<GameObject> { go };
			}
			bool received = false;
			foreach (GameObject g in targets) {
				foreach (Component c in g.m_Components.ToArray()) {
					if (!(c is MonoBehaviour) || !c.IsAlive) continue;
					MethodInfo m = Receiver(c.GetType(), name, hasArg);
					if (m == null) continue;
					received = true;
					object[] args;
					if (Arguments(m, value, out args)) Invoke(c, m, args);
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		// ---------------------------------------------------------------- coroutines

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine == null) {
				Debug.LogError("StartCoroutine: the routine is null.");
				return null;
			}
			if (!owner || !owner.m_GameObject.activeInHierarchy) {
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine();
			co.m_Owner = owner;
			co.m_Routine = routine;
			co.m_Stack.Push(routine);
			s_Coroutines.Add(co);
			Resume(co);
			return co;
		}

		/// Runs the routine up to its next yield; a yielded IEnumerator runs nested at once.
		static void Resume(Coroutine co)
		{
			co.m_LastFrame = Time.frameCount;
			co.m_Wait = null;
			while (!co.m_Done) {
				IEnumerator top = co.m_Stack.Peek();
				bool moved;
				try {
					moved = top.MoveNext();
				} catch (Exception e) {
					Debug.LogException(e);
					co.m_Done = true;
					return;
				}
				if (co.m_Done) return;
				if (!moved) {
					co.m_Stack.Pop();
					if (co.m_Stack.Count == 0) {
						Finished(co);
						return;
					}
					continue;
				}
				object y = top.Current;
				IEnumerator nested = y as IEnumerator;
				if (nested != null) {
					co.m_Stack.Push(nested);
					continue;
				}
				co.m_Wait = y;
				WaitForSeconds w = y as WaitForSeconds;
				if (w != null) co.m_ResumeAt = Time.timeD + w.m_Seconds;
				return;
			}
		}

		/// A routine that ran to its end lets those waiting on it go on at once.
		static void Finished(Coroutine co)
		{
			co.m_Done = true;
			foreach (Coroutine other in s_Coroutines.ToArray())
				if (!other.m_Done && ReferenceEquals(other.m_Wait, co) && other.m_Owner && other.m_Owner.m_GameObject.activeInHierarchy)
					Resume(other);
		}

		static bool Ready(Coroutine co)
		{
			object w = co.m_Wait;
			if (w == null) return true;
			if (w is WaitForSeconds) return Time.timeD + Eps >= co.m_ResumeAt;
			Coroutine other = w as Coroutine;
			if (other != null) return other.m_Done;
			// WWW and other requests: wait while isDone is false.
			PropertyInfo p;
			Type t = w.GetType();
			if (!s_IsDone.TryGetValue(t, out p)) {
				p = t.GetProperty("isDone", BindingFlags.Instance | BindingFlags.Public);
				if (p != null && p.PropertyType != typeof(bool)) p = null;
				s_IsDone[t] = p;
			}
			// Any other yielded value without a public bool isDone is ready at the next frame's
			// coroutine phase, after Update; a WaitForEndOfFrame without such a property would
			// therefore resume in the next frame here, not at the end of the current frame as in
			// Unity.
			return p == null || (bool)p.GetValue(w);
		}

		static void RunCoroutines()
		{
			foreach (Coroutine co in s_Coroutines.ToArray()) {
				if (co.m_Done) continue;
				if (!co.m_Owner || !co.m_Owner.m_GameObject.activeInHierarchy) {
					co.m_Done = true;
					continue;
				}
				if (co.m_LastFrame != Time.frameCount && Ready(co)) Resume(co);
			}
			s_Coroutines.RemoveAll(c => c.m_Done);
		}

		/// All of the owner's coroutines, or those running routine.
		internal static void StopCoroutines(MonoBehaviour owner, IEnumerator routine)
		{
			foreach (Coroutine co in s_Coroutines) {
				if (co.m_Done || !ReferenceEquals(co.m_Owner, owner)) continue;
				if (routine == null || ReferenceEquals(co.m_Routine, routine))
					co.m_Done = true;
			}
		}

		// ---------------------------------------------------------------- Instantiate

		/// Deep copy of the GameObject hierarchy (or an asset); references into the copy point at the copy.
		internal static Object Clone(Object original, bool place, Vector3 position, Quaternion rotation)
		{
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject;
			if ((object)src == null && original is Component) src = ((Component)original).m_GameObject;
			if ((object)src == null) {
				// Any other Object is copied memberwise, so its arrays, lists and other reference
				// fields stay shared with the original; Unity's Instantiate copies the object's
				// serialized data instead.
				Object copy = (Object)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);
				copy.m_Id = 0;
				copy.name = original.name + "(Clone)";
				return copy;
			}

			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
			GameObject root = CloneTree(src, null, map, pairs);
			root.name = src.name + "(Clone)";
			Transform rt = root.transform, st = src.transform;
			if (place) {
				rt.m_LocalPosition = position;
				rt.m_LocalRotation = rotation;
			} else {
				rt.m_LocalPosition = st.position;
				rt.m_LocalRotation = st.rotation;
				rt.m_LocalScale = st.lossyScale;
			}
			foreach (KeyValuePair<Component, Component> p in pairs) CopyFields(p.Key, p.Value, map);
			foreach (KeyValuePair<Component, Component> p in pairs) p.Value.OnCloned(p.Key);
			Activate(root);
			return original is Component ? map[original] : root;
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			GameObject g = new GameObject(src.name);
			g.tag = src.tag;
			g.layer = src.layer;
			g.m_ActiveSelf = src.m_ActiveSelf;
			Transform t = g.transform, st = src.transform;
			t.m_LocalPosition = st.m_LocalPosition;
			t.m_LocalRotation = st.m_LocalRotation;
			t.m_LocalScale = st.m_LocalScale;
			if ((object)parent != null) {
				t.m_Parent = parent;
				parent.m_Children.Add(t);
			}
			map[src] = g;
			map[st] = t;
			foreach (Component c in src.m_Components.ToArray()) {
				if (c is Transform || !c.IsAlive) continue;
				Component cc = Attach(g, c.GetType());
				map[c] = cc;
				pairs.Add(new KeyValuePair<Component, Component>(c, cc));
			}
			foreach (Transform ch in st.m_Children.ToArray()) CloneTree(ch.gameObject, t, map, pairs);
			return g;
		}

		/// Types of the outside-code stand-ins (this assembly) copy all fields; the app's scripts copy
		/// what Unity would serialize.
		static bool IsStub(Type t) { return t.Assembly == typeof(Engine).Assembly; }

		static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
		{
			Behaviour sb = src as Behaviour;
			if ((object)sb != null) ((Behaviour)dst).m_Enabled = sb.m_Enabled;
			for (Type t = src.GetType(); !IsEngineBase(t); t = t.BaseType) {
				bool stub = IsStub(t);
				foreach (FieldInfo f in t.GetFields(Declared)) {
					if (f.IsLiteral) continue;
					if (stub) {
						if (!typeof(Delegate).IsAssignableFrom(f.FieldType)) f.SetValue(dst, ShallowCopy(f.GetValue(src), map));
					} else if (IsSerialized(f)) {
						f.SetValue(dst, DeepCopy(f.GetValue(src), map, 0));
					}
				}
			}
		}

		static Object Remap(Object o, Dictionary<Object, Object> map)
		{
			Object r;
			return map.TryGetValue(o, out r) ? r : o;
		}

		/// Object references remapped; arrays and lists copied fresh (elements remapped).
		static object ShallowCopy(object v, Dictionary<Object, Object> map)
		{
			Object o = v as Object;
			if ((object)o != null) return Remap(o, map);
			Array a = v as Array;
			if (a != null && a.Rank == 1) {
				Array r = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) {
					object e = a.GetValue(i);
					r.SetValue(e is Object ? Remap((Object)e, map) : e, i);
				}
				return r;
			}
			if (v != null && IsList(v.GetType())) {
				IList r = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in (IList)v) r.Add(e is Object ? Remap((Object)e, map) : e);
				return r;
			}
			return v;
		}

		static bool IsList(Type t) { return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>); }

		/// Unity's rule: public or [SerializeField]; not static, const, readonly or [NonSerialized]; of a serializable type.
		static bool IsSerialized(FieldInfo f)
		{
			if (f.IsStatic || f.IsLiteral || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
			if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) return false;
			return IsSerializable(f.FieldType);
		}

		static bool IsSerializable(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (typeof(Delegate).IsAssignableFrom(t)) return false;
			if (t.IsArray) return t.GetArrayRank() == 1 && IsElement(t.GetElementType());
			if (IsList(t)) return IsElement(t.GetGenericArguments()[0]);
			if (t.Namespace == "UnityEngine") return true;
			if (t.IsGenericType || t.IsAbstract || t.IsInterface || t.Assembly == typeof(object).Assembly) return false;
			if ((t.Namespace ?? "").StartsWith("System")) return false;
			return t.IsDefined(typeof(SerializableAttribute), false);
		}

		static bool IsElement(Type t) { return !t.IsArray && !IsList(t) && IsSerializable(t); }

		static object DeepCopy(object v, Dictionary<Object, Object> map, int depth)
		{
			if (v == null) return null;
			Object o = v as Object;
			if ((object)o != null) return Remap(o, map);
			Type t = v.GetType();
			if (t.IsPrimitive || t.IsEnum || v is string) return v;
			if (depth > 10) return t.IsValueType ? v : null;
			Array a = v as Array;
			if (a != null) {
				Array r = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) r.SetValue(DeepCopy(a.GetValue(i), map, depth + 1), i);
				return r;
			}
			if (IsList(t)) {
				IList r = (IList)Activator.CreateInstance(t);
				foreach (object e in (IList)v) r.Add(DeepCopy(e, map, depth + 1));
				return r;
			}
			if (t.Namespace == "UnityEngine") {
				// Engine values (vectors, colours, curves): a copy with fresh arrays and lists.
				if (t.IsValueType) return v;
				object c = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(v, null);
				for (Type bt = t; bt != null && bt != typeof(object); bt = bt.BaseType)
					foreach (FieldInfo f in bt.GetFields(Declared)) {
						if (f.IsLiteral || f.IsStatic) continue;
						object fv = f.GetValue(c);
						if (fv is Array || (fv != null && IsList(fv.GetType()))) f.SetValue(c, ShallowCopy(fv, map));
					}
				return c;
			}
			// A [Serializable] class or struct of the app: its serialized fields, deep.
			object copy = t.IsValueType ? v : New(t);
			for (Type bt = t; bt != null && bt != typeof(object); bt = bt.BaseType)
				foreach (FieldInfo f in bt.GetFields(Declared))
					if (IsSerialized(f)) f.SetValue(copy, DeepCopy(f.GetValue(v), map, depth + 1));
			return copy;
		}

		static object New(Type t)
		{
			try {
				return Activator.CreateInstance(t, true);
			} catch (MissingMethodException) {
				return RuntimeHelpers.GetUninitializedObject(t);
			}
		}
	}
}
