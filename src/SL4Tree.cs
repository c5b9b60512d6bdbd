/*
 * Forwards each tap point to SL4Manager for the tree effect and plays a sound.
 */
using UnityEngine;

public class SL4Tree : AntTouchBase {

	public override bool OnTouchDown (Vector3 T){
		
		SL4Manager.Single.OnClickTreeShowEffect(T);
		IWSound.four_shumu_dianji();
		return false;
	}
}
