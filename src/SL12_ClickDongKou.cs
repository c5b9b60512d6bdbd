/*
 * Touching the hole asks the manager to start the hamsters, and plays a sound only if at least one
 * started. It then defers to the base handler for the return value.
 */
using UnityEngine;

public class SL12_ClickDongKou : AntTouchBase {
	public override bool OnTouchDown (Vector3 T)
	{
		 if(SL12_Manager.Single.OnClickDong()){
			IWSound.twelve_mayi_pachu ();
		 }
		return base.OnTouchDown (T);
	}
}
