// Stand-in for the engine's component lists (UnityEngine, stand-in only): live components of one type, in creation order.
using System.Collections.Generic;

namespace UnityEngine
{
	internal sealed class LeafRegistry<T> where T : Component
	{
		readonly List<T> m_list = new List<T>();
		readonly HashSet<T> m_set = new HashSet<T>();

		// Called from the constructor and from OnCloned (a clone may be made either way).
		public void Add(T c)
		{
			if (m_set.Add(c)) {
				m_list.Add(c);
			}
		}

		// A snapshot of the components not destroyed yet; destroyed ones are dropped.
		public List<T> Live()
		{
			var live = new List<T>(m_list.Count);
			bool dead = false;
			foreach (var c in m_list) {
				if (c && c.gameObject) {
					live.Add(c);
				} else if (!c) {
					dead = true;
				}
			}
			if (dead) {
				m_list.RemoveAll(c => !c);
				m_set.RemoveWhere(c => !c);
			}
			return live;
		}

		public void Clear()
		{
			m_list.Clear();
			m_set.Clear();
		}
	}

	internal static class LeafUtil
	{
		// activeInHierarchy, found by walking up the parents.
		public static bool ActiveInHierarchy(Component c)
		{
			var go = c.gameObject;
			return go != null && go.activeInHierarchy;
		}

		public static bool ActiveAndEnabled(Behaviour b)
		{
			return b.enabled && ActiveInHierarchy(b);
		}
	}
}
