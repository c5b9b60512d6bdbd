/*
 * Plays its larva sound whenever the base click handler accepts a touch.
 */
using UnityEngine;

public class SL05_LarvaB : SL_ClickBase  {

	public override bool OnTouchDown (Vector3 T){
		bool ret = base.OnTouchDown(T);
		if(ret)
			IWSound.five_chongzi_taitou();
		return ret;
	}
}
