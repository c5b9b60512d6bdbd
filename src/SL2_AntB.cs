/*
 * An ant that plays its throw animation on a touch when the throw is not already running. At the
 * start of the throw, the manager makes the current food play its run in sync. At normalized time
 * 0.35, a rolling sound plays.
 */
using System;
using UnityEngine;

public class SL2_AntB : AntTouchBase {
	const string IDLE = "SL02_AntB_Standby";
	const string RUN = "SL02_AntB_Parabolic";
	public Animator mAnimator;
	
	SPAnimStateMgr runAnim;
	
	protected override void Start ()
	{
		base.Start ();
		
		runAnim = new SPAnimStateMgr(mAnimator);
		runAnim.RunStateAnimAdd(IDLE,IDLE);
		runAnim.RunStateAnimAdd(RUN,RUN);
		
		runAnim [IDLE].Play ();
		
		runAnim [RUN].addStateEvent(0, ()=>{
				SL2_Manager.Single.MSGFoodTongbuPlay();
		});
		runAnim [RUN].addStateEvent (0.35f, ()=>{
			IWSound.two_shiwu_fangun();
		});
	}
	public void PlayIdleTongbu(){
		// Restarts idle from normalized time 0. The manager calls this when the food's idle
		// begins, keeping the two loops aligned.
		runAnim [IDLE].Play (0);
	}
	
	public override bool OnTouchDown(Vector3 T){
		if(!runAnim[RUN].IsRunning()){
			runAnim[RUN].Play();
		}
		return false;
	}
}
