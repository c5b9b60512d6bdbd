using UnityEngine;

/// <summary>
/// Finds the one object of type T: the one registered through Single, else (for a Unity
/// component) the live one in the scene. Null while there is none; a destroyed one counts as none.
/// </summary>
public class Singleton<T> where T : class {

	private static T m_Single = null;

	public static T Single {
		get {
			Object o = m_Single as Object;
			if (!ReferenceEquals(o, null) && o == null) m_Single = null;
			if (m_Single == null && typeof(Object).IsAssignableFrom(typeof(T)))
				m_Single = Object.FindObjectOfType(typeof(T)) as T;
			return m_Single;
		}
		set { m_Single = value; }
	}
}
