/*
 * A food item with idle, run and init states. Touches made while idle is playing ask the manager
 * to switch to the next food. Each time idle begins, the manager restarts the ant's idle, so the
 * two stay in step. BeginPlayReset and ExitPlay move the item on and off screen.
 */
using System;
using UnityEngine;

public class SL2_Food : AntTouchBase {
	protected const string IDLE = "idle";
	protected const string RUNS = "run";
	protected const string INIT = "init";
	public Animator mAnimator;

	protected SPAnimStateMgr runAnim;

	/// <summary>
	/// The local position used when this food becomes current.
	/// </summary>
	public Vector3 showPosition = new Vector3(0.7f,1.22f,0);
	
	protected override void Start ()
	{
		base.Start ();
		runAnim = new SPAnimStateMgr (mAnimator);
		runAnim.RunStateAnimAdd (IDLE, IDLE);
		runAnim.RunStateAnimAdd (RUNS, RUNS);
		runAnim.RunStateAnimAdd (INIT, INIT);

		// Fires at the start of idle, which is the point the ant's idle is realigned to.
		runAnim [IDLE].addStateEvent (0, () => {
			SL2_Manager.Single.MSGPlayerTongbuPlay ();
		});
	}

	public void BeginPlayReset () {
		Self.localPosition = showPosition;
		runAnim [INIT].Play ();
	}
	
	public void ExitPlay(){
		// Parks the item 8 units to the left in local space, out of view.
		Self.localPosition = Vector3.right * -8;
	}

	public void PlayRunsTongbu(){
		runAnim [RUNS].Play ();
	}


	public override bool OnTouchDown(Vector3 T){
		if(runAnim[IDLE].IsRunning()){
			SL2_Manager.Single.TransferFood();
			IWSound.two_shiwu_bianhua();
		}
		return false;
	}
}
