/*
 * Plays a mushroom tap sound whenever the base class accepts a touch.
 */
using UnityEngine;

public class SL14_Mush : SL_ClickBase {
	public override bool OnTouchDown (Vector3 T)
	{
		bool next = base.OnTouchDown (T);
		if (next) {
			IWSound.fourteen_mogu_dianji();
		}
		return next;
	}
}
