using UnityEngine;

/// <summary>
/// Last Awake wins: with two instances, Single points to the later one.
/// </summary>
public class AntBase<T> : AntBase where T:AntBase {

	private static T m_single;
	public static T Single {
		get {return AntBase<T>.m_single;}
	}

	protected override void Awake(){
		base.Awake();
		AntBase<T>.m_single = this as T;
	}
}
