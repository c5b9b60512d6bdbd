/*
 * Plays a sound chosen by GameObject name once RunAnimation starts; any other name animates
 * silently but still reports the touch as handled.
 */
using UnityEngine;

public class SL6Click : SL_ClickBase {
	
	public override bool OnTouchDown (Vector3 T){
		if( RunAnimation()){
			if(name == "SL06_LarvaA")
				IWSound.six_chongzi_dianji();
			else if(name == "SL06_AntPupa")
				IWSound.six_luan_dianji();
			else if(name == "SL06_AntInsect")
				IWSound.six_xiaomayi_dianji();
			return true;
		}
		return false;
	}
}
