/*
 * Plays its sound, and claims the touch, only when RunAnimation starts.
 */
using UnityEngine;

public class SL7AntD : SL_ClickBase {

	public override bool OnTouchDown (Vector3 T){
		if( RunAnimation()){
			IWSound.seven_xiongyi_dianji();
			return true;
		}
		return false;
	}
}
