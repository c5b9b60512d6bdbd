using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Hidden runner that routes mouse button 0 to SCTouch2D and SCTouchObject objects. It is made
/// lazily by the first of them to wake and kept across levels.
/// On a press the objects whose collider (on the same GameObject) is under the pointer get
/// OnTouchDown(world point), front-most first (lowest z, then highest sortingOrder), until one
/// returns true. That one holds the touch: touchMove every frame the button stays down, then
/// touchOver on release, both to its current state. ReleaseTouchEvent drops the hold.
/// </summary>
public class SCTouchDispatcher : MonoBehaviour {

	static SCTouchDispatcher s_Single;

	// SCTouch2D and SCTouchObject objects, in the order they woke.
	List<MonoBehaviour> m_Touchables = new List<MonoBehaviour>();
	MonoBehaviour m_Holder;

	class Hit {
		public MonoBehaviour target;
		public float z;
		public int order;
		public int index;
	}

	static SCTouchDispatcher Single {
		get {
			if(!s_Single)
			{
				GameObject go = new GameObject("SCTouchDispatcher");
				DontDestroyOnLoad(go);
				s_Single = go.AddComponent<SCTouchDispatcher>();
			}
			return s_Single;
		}
	}

	public static void Register(MonoBehaviour m){
		if(!m) return;
		List<MonoBehaviour> list = Single.m_Touchables;
		if(!list.Contains(m)) list.Add(m);
	}

	public static void Unregister(MonoBehaviour m){
		if(!s_Single) return;
		s_Single.m_Touchables.Remove(m);
		if(s_Single.m_Holder == m) s_Single.m_Holder = null;
	}

	/// <summary>
	/// Ends the touch m holds, if it holds one.
	/// </summary>
	public static void Release(MonoBehaviour m){
		if(!s_Single) return;
		if(s_Single.m_Holder == m) s_Single.m_Holder = null;
	}

	void Update(){
		// A destroyed holder loses the touch.
		if(!m_Holder) m_Holder = null;

		if(Input.GetMouseButtonDown(0))
		{
			m_Holder = null;
			Vector3 p;
			if(!WorldPoint(out p)) return;
			List<Hit> hits = HitTest(p);
			for(int i = 0; i < hits.Count; i++)
			{
				MonoBehaviour m = hits[i].target;
				// An earlier handler may have destroyed it.
				if(!m) continue;
				if(TouchDown(m, p))
				{
					m_Holder = m;
					break;
				}
			}
			return;
		}

		if(!m_Holder) return;
		Vector3 w;
		if(!WorldPoint(out w)) return;
		MonoBehaviour h = m_Holder;
		if(Input.GetMouseButton(0))
		{
			TouchMove(h, w);
		}
		else
		{
			m_Holder = null;
			TouchOver(h, w);
		}
	}

	static bool WorldPoint(out Vector3 p){
		Camera c = Camera.main;
		if(!c)
		{
			p = Vector3.zero;
			return false;
		}
		p = c.ScreenToWorldPoint(Input.mousePosition);
		return true;
	}

	List<Hit> HitTest(Vector3 p){
		List<Hit> hits = new List<Hit>();
		Vector2 p2 = new Vector2(p.x, p.y);
		int i = 0;
		while(i < m_Touchables.Count)
		{
			MonoBehaviour m = m_Touchables[i];
			if(!m)
			{
				m_Touchables.RemoveAt(i);
				continue;
			}
			if(m.enabled && m.gameObject.activeInHierarchy)
			{
				Collider2D c = m.GetComponent<Collider2D>();
				if(c && c.enabled && c.OverlapPoint(p2))
				{
					Hit h = new Hit();
					h.target = m;
					h.z = m.transform.position.z;
					SpriteRenderer sr = m.GetComponent<SpriteRenderer>();
					h.order = sr ? sr.sortingOrder : 0;
					h.index = i;
					hits.Add(h);
				}
			}
			i++;
		}
		hits.Sort(CompareHits);
		return hits;
	}

	static int CompareHits(Hit a, Hit b){
		if(a.z != b.z) return a.z < b.z ? -1 : 1;
		if(a.order != b.order) return a.order > b.order ? -1 : 1;
		return a.index.CompareTo(b.index);
	}

	static bool TouchDown(MonoBehaviour m, Vector3 p){
		SCTouch2D t = m as SCTouch2D;
		if(t != null) return t.OnTouchDown(p);
		SCTouchObject o = m as SCTouchObject;
		if(o != null) return o.OnTouchDown(p);
		return false;
	}

	// SCTouchObject states have no move or release handlers, so only SCTouch2D gets these.
	static void TouchMove(MonoBehaviour m, Vector3 p){
		SCTouch2D t = m as SCTouch2D;
		if(t != null) t.TouchMove(p);
	}

	static void TouchOver(MonoBehaviour m, Vector3 p){
		SCTouch2D t = m as SCTouch2D;
		if(t != null) t.TouchOver(p);
	}
}
