/*
 * Starts the fight on a tap and keeps the shadow's x tied to the head's local x.
 */
using UnityEngine;

public class SL7_AntB : SL_ClickBase {

	public Transform m_Head;
	public Transform m_Shadow;

	public override bool OnTouchDown (Vector3 T){
		bool ret = base.OnTouchDown(T);
		if(ret)
			SL7_Manager.Single.OnClickToFighting();
		return ret;
	}

	public override void OnUpdate(){
		base.OnUpdate();
		float x = m_Head.localPosition.x;
		float start = 0.5f;
		float end = -2;
		float headProgress = Mathf.Abs(x - start)/ Mathf.Abs(end - start);
		Vector3 shadow = m_Shadow.position;
		// For example, head x = -0.75 gives progress 0.5 and shadow x 0.25, while x = -2 gives
		// shadow x 0.
		shadow.x = 0.5f - headProgress*0.5f; 
		m_Shadow.position = shadow;
	}
}
