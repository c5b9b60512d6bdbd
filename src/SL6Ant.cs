/*
 * A tap that the base handler accepts starts SL6Manager's OnClickAntToFeed and plays a sound.
 */
using UnityEngine;

public class SL6Ant : SL_ClickBase {

	public override bool OnTouchDown (Vector3 T){
		bool ret = base.OnTouchDown(T);
		if(ret){
			SL6Manager.Single.OnClickAntToFeed();
			IWSound.six_weishi();
		}
		return ret;
	}
}
