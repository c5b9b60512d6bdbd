/*
 * When the base class accepts a touch, asks the manager to start the fight for both ants.
 */
using UnityEngine;

public class SL10_AntA : SL_ClickBase {
	public override bool OnTouchDown (Vector3 T)
	{
		bool next = base.OnTouchDown (T);
		if (next) {
			SL10Manager.Single.OnClickToFighting ();
		}
		return next;
	}
}
