/*
 * Exposes the most recently awakened instance of T through the static Single, which stays null
 * before any Awake.
 */
using UnityEngine;

public class AntBase<T> : AntBase where T:AntBase {

	private static T m_single;
	public static T Single {
		get {return m_single;}
	}

	protected override void Awake(){
		base.Awake();
		m_single = this as T;
	}
}
