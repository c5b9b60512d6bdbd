/*
 * After RunAnimation starts, SL07_AntB and SL07_AntC get different sounds by GameObject name; any
 * other name plays none.
 */
using UnityEngine;

public class SL7AntB : SL_ClickBase {

	public override bool OnTouchDown (Vector3 T){
		if( RunAnimation()){
			if(name == "SL07_AntB")
				IWSound.seven_gongyi_paoshiwu();
			else if(name == "SL07_AntC")
				IWSound.seven_gongyi_pengzhang();
			return true;
		}
		return false;
	}
}
