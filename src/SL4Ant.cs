/*
 * An ant that switches from idle to run on a tap and plays a sound. Taps are ignored while the
 * idle state is not running, so a run already under way is not restarted.
 */
using UnityEngine;

public class SL4Ant : AntTouchBase {

	protected const string AnimIdle = "idle";
	protected const string AnimRun = "run";
	protected SPAnimStateMgr runAnim;
	protected override void Start(){
		base.Start();
		runAnim = new SPAnimStateMgr(getAnimator());
		runAnim.RunStateAnimAdd(AnimIdle,AnimIdle,0);
		runAnim.RunStateAnimAdd(AnimRun,AnimRun,0);
	}
	public override bool OnTouchDown (Vector3 T){
		if( runAnim[AnimIdle].IsRunning() ){
			runAnim[AnimRun].CrossFade(0.1f);
			IWSound.four_mayi_feiwu();
		}
		return false;
	}
}
