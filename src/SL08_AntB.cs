/*
 * Plays its sound, and reports the touch as handled, only when RunAnimation starts.
 */
using UnityEngine;

public class SL08_AntB : SL_ClickBase {

	public override bool OnTouchDown (Vector3 T){
		if( RunAnimation()){
			IWSound.eight_xiongyi_dianji();
			return true;
		}
		return false;
	}
}
