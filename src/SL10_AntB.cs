/*
 * An ant whose shadow x follows its head. Touches accepted by the base class start the fight
 * through the manager.
 */
using UnityEngine;

public class SL10_AntB : SL_ClickBase {
	public Transform m_Head;
	public Transform m_Shadow;
	
	protected override void Start ()
	{
		base.Start ();
		// Falls back to finding the head child by name when it is not assigned in the inspector.
		if (!m_Head) {
			m_Head = Self.Find("SL10_AntHead");
		}
	}
	
	public override bool OnTouchDown (Vector3 T)
	{
		bool next = base.OnTouchDown (T);
		if (next) {
			SL10Manager.Single.OnClickToFighting ();
		}
		return next;
	}
	
	public override void OnUpdate ()
	{
		base.OnUpdate ();
		float x = m_Head.localPosition.x;
		float start = 0.5f;
		float end = -2;
		
		// Maps head x onto 0 to 1 between 0.5 and -2. For example, x = -2 gives p = 1 and shadow x
		// = 1, and x = 0.5 gives shadow x = 2.
		float p = Mathf.Abs(x - start) / Mathf.Abs(end - start);
		
		Vector3 v  = m_Shadow.position;
		v.x = 2 - p;
		m_Shadow.position = v;
	}
	
}
