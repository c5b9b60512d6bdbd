using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Names the states of one Animator: RunStateAnimAdd registers a key for a state on a layer, and
/// the indexer gives that state's handle (Play, CrossFade, IsRunning, time marks).
/// </summary>
public class SPAnimStateMgr {
	Animator m_Animator;
	Dictionary<string, SPAnimState> m_States = new Dictionary<string, SPAnimState>();

	public SPAnimStateMgr(Animator a){
		m_Animator = a;
		if(!m_Animator)
			Debug.LogWarning("SPAnimStateMgr: no Animator");
	}

	/// <summary>
	/// Uses the Animator on go, or else the first one below it.
	/// </summary>
	public SPAnimStateMgr(GameObject go){
		if(go)
		{
			m_Animator = go.GetComponent<Animator>();
			if(!m_Animator)
			{
				Animator[] all = go.GetComponentsInChildren<Animator>(true);
				if(all != null && all.Length > 0) m_Animator = all[0];
			}
		}
		if(!m_Animator)
			Debug.LogWarning("SPAnimStateMgr: no Animator on " + (go ? go.name : "null"));
	}

	public Animator animator {
		get { return m_Animator; }
	}

	/// <summary>
	/// Registers key for the Animator state stateName on layer; a key added again is replaced.
	/// </summary>
	public void RunStateAnimAdd(string key, string stateName, int layer = 0){
		m_States[key] = new SPAnimState(m_Animator, stateName, layer);
	}

	/// <summary>
	/// Each name is both the key and the state name.
	/// </summary>
	public void RunStateAnimAdd(string[] names, int layer = 0){
		foreach(string n in names)
			RunStateAnimAdd(n, n, layer);
	}

	/// <summary>
	/// An unknown key is registered on the spot as a layer-0 state of the same name.
	/// </summary>
	public SPAnimState this[string key] {
		get {
			SPAnimState s;
			if(!m_States.TryGetValue(key, out s))
			{
				Debug.LogWarning("SPAnimStateMgr: key not registered: " + key);
				s = new SPAnimState(m_Animator, key, 0);
				m_States[key] = s;
			}
			return s;
		}
	}
}
