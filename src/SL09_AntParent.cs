/*
 * Adds an ant sound to the touches that the base click handler accepts.
 */
using UnityEngine;

public class SL09_AntParent : SL_ClickBase {

	public override bool OnTouchDown (Vector3 T){
		bool ret = base.OnTouchDown(T);
		if(ret){
			IWSound.nine_mayi_dianji();
		}
		return ret;
	}
}
