/*
 * A tap that the base handler accepts also starts SL6Manager's OnClickAntToFeed.
 */
using UnityEngine;

public class SL6Baby : SL_ClickBase {

	public override bool OnTouchDown (Vector3 T){
		bool ret = base.OnTouchDown(T);
		if(ret){
			SL6Manager.Single.OnClickAntToFeed();
		}
		return ret;
	}
}
