// Stand-in for GameObject (UnityEngine): a named node with components, active state, tag and layer.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal bool m_ActiveSelf = true;
		internal bool m_DontDestroy;
		/// A prefab from an asset bundle: outside the scene, never active in hierarchy.
		internal bool m_IsAsset;
		Transform m_Transform;

		public GameObject(string name)
		{
			this.name = name;
			m_Transform = new Transform();
			m_Transform.m_GameObject = this;
			m_Components.Add(m_Transform);
			Engine.Register(this);
		}

		public GameObject(string name, params Type[] components) : this(name)
		{
			foreach (Type t in components) AddComponent(t);
		}

		public Transform transform { get { return m_Transform; } }
		/// <summary>
		/// Any string is kept as the tag in this stub, unlike Unity, which throws for a tag that is
		/// not defined in the project.
		/// </summary>
		public string tag { get; set; } = "Untagged";
		/// <summary>
		/// Any int is kept as the layer in this stub, unlike Unity, which rejects values outside 0
		/// to 31 with an error.
		/// </summary>
		public int layer { get; set; }
		public bool activeSelf { get { return m_ActiveSelf; } }
		public bool activeInHierarchy {
			get {
				if (!m_ActiveSelf) return false;
				Transform p = m_Transform.m_Parent;
				return (object)p == null ? !m_IsAsset : p.gameObject.activeInHierarchy;
			}
		}

		/// Activating runs Awake/OnEnable of components never woken (children too); deactivating runs OnDisable
		/// and stops their coroutines.
		public void SetActive(bool value)
		{
			if (m_ActiveSelf == value) return;
			bool was = activeInHierarchy;
			m_ActiveSelf = value;
			Engine.ActiveChanged(this, was);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type) { return Engine.AddComponent(this, type, true); }

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in m_Components)
				if (type.IsInstanceOfType(c) && c.IsAlive) return c;
			return null;
		}
		public T[] GetComponents<T>() where T : Component { return Array.ConvertAll(GetComponents(typeof(T)), c => (T)c); }
		public Component[] GetComponents(Type type)
		{
			List<Component> r = new List<Component>();
			foreach (Component c in m_Components)
				if (type.IsInstanceOfType(c) && c.IsAlive) r.Add(c);
			return r.ToArray();
		}

		/// This object first, then its children depth first; active objects only.
		public T[] GetComponentsInChildren<T>() where T : Component { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
		{
			List<T> r = new List<T>();
			foreach (GameObject go in Engine.Tree(this)) {
				if (!includeInactive && !go.activeInHierarchy) continue;
				foreach (Component c in go.m_Components)
					if (c is T && c.IsAlive) r.Add((T)c);
			}
			return r.ToArray();
		}

		public void SendMessage(string methodName, SendMessageOptions options) { Engine.Send(this, methodName, null, false, options, 0); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { Engine.Send(this, methodName, value, true, options, 0); }
		public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options) { Engine.Send(this, methodName, parameter, true, options, 1); }

		/// An active object by name, or by path ("a/b"; a leading '/' anchors at a root).
		public static GameObject Find(string name)
		{
			if (string.IsNullOrEmpty(name)) return null;
			bool anchored = name.StartsWith("/");
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject go in Engine.AllObjects()) {
				if (!go.activeInHierarchy || go.name != parts[parts.Length - 1]) continue;
				Transform t = go.transform;
				bool ok = true;
				for (int i = parts.Length - 2; i >= 0 && ok; i--) {
					t = t.m_Parent;
					ok = (object)t != null && t.name == parts[i];
				}
				if (ok && (!anchored || (object)t.m_Parent == null)) return go;
			}
			return null;
		}

		// Unity 4 shortcut properties.
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
	}
}
