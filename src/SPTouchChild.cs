using UnityEngine;
using System;

/// <summary>
/// Makes a child object tappable on its own collider: a tap calls back with the child. The
/// callback's result says whether the touch is kept.
/// </summary>
public class SPTouchChild : SCTouch2D {

	public class Info {
		public GameObject Child;
	}

	Func<Info, bool> m_Callback;

	/// <summary>
	/// Adds (or reuses) the component on child and sets its callback.
	/// </summary>
	public static SPTouchChild Create(GameObject child, Func<Info, bool> callback){
		SPTouchChild t = child.GetComponent<SPTouchChild>();
		if(!t) t = child.AddComponent<SPTouchChild>();
		t.m_Callback = callback;
		return t;
	}

	public override bool OnTouchDown(Vector3 t){
		if(m_Callback == null) return false;
		Info info = new Info();
		info.Child = gameObject;
		return m_Callback(info);
	}
}
