/*
 * An accepted tap makes SL7_Manager animate both fighting ants.
 */
using UnityEngine;

public class SL7_AntA : SL_ClickBase {

	public override bool OnTouchDown (Vector3 T){
		bool ret = base.OnTouchDown(T);
		if(ret)
			SL7_Manager.Single.OnClickToFighting();
		return ret;
	}
}
