// Stand-in for Object (UnityEngine): base of engine objects; destroyed ones compare equal to null.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		static int s_NextId;
		internal int m_Id;
		string m_Name = "";
		internal bool m_Destroyed;

		/// Alive: not destroyed, and for a component, attached to a GameObject (a `new` component is a fake null).
		internal virtual bool IsAlive { get { return !m_Destroyed; } }

		public virtual string name {
			get { return m_Name; }
			set { m_Name = value; }
		}

		public int GetInstanceID()
		{
			if (m_Id == 0) m_Id = ++s_NextId;
			return m_Id;
		}

		static bool Same(Object x, Object y)
		{
			bool xNull = (object)x == null, yNull = (object)y == null;
			if (xNull && yNull) return true;
			if (yNull) return !x.IsAlive;
			if (xNull) return !y.IsAlive;
			return ReferenceEquals(x, y);
		}

		public static implicit operator bool(Object o) { return (object)o != null && o.IsAlive; }
		public static bool operator ==(Object x, Object y) { return Same(x, y); }
		public static bool operator !=(Object x, Object y) { return !Same(x, y); }

		public override bool Equals(object other)
		{
			Object o = other as Object;
			if ((object)o == null && other != null && !(other is Object)) return false;
			return Same(this, o);
		}
		public override int GetHashCode() { return GetInstanceID(); }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		/// Destroyed at the end of the frame (OnDisable, then OnDestroy).
		public static void Destroy(Object obj) { Engine.DestroyLater(obj, 0f); }
		public static void Destroy(Object obj, float t) { Engine.DestroyLater(obj, t); }

		/// Keeps the object's root across Application.LoadLevel.
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if ((object)go == null && target is Component) go = ((Component)target).gameObject;
			if (go) go.transform.root.gameObject.m_DontDestroy = true;
		}

		public static Object Instantiate(Object original) { return Engine.Clone(original, false, Vector3.zero, Quaternion.identity); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Engine.Clone(original, true, position, rotation);
		}

		/// Components of active objects (or active GameObjects) of that type.
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in Engine.AllObjects()) {
				if (!go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) found.Add(go);
				foreach (Component c in go.m_Components)
					if (type.IsInstanceOfType(c) && c.IsAlive) found.Add(c);
			}
			return found.ToArray();
		}
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return Array.ConvertAll(FindObjectsOfType(typeof(T)), o => (T)o);
		}
		public static Object FindObjectOfType(Type type)
		{
			Object[] all = FindObjectsOfType(type);
			return all.Length > 0 ? all[0] : null;
		}
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
	}
}
