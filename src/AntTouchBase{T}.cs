/*
 * Keeps the last instance of T to run Awake in the static Single, so scene managers can be reached
 * without lookups.
 */
using UnityEngine;

public class AntTouchBase<T> : AntTouchBase where T:AntTouchBase {
	private static T m_single;
	public static T Single {
		get {return m_single;}
	}

	protected override void Awake(){
		base.Awake();
		m_single = this as T;
	}
}
