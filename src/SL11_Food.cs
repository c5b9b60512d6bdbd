/*
 * A food that, while idle is playing, swaps to the next food through the manager and plays its own
 * change sound.
 */
using UnityEngine;

public class SL11_Food : SL2_Food {
	public override bool OnTouchDown (Vector3 T)
	{
		if(runAnim[IDLE].IsRunning()){
			SL2_Manager.Single.TransferFood();
			IWSound.eleven_shiwu_bianhua();
		}
		return false;
	}
}
