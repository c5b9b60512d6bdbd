using UnityEngine;

/// <summary>
/// An ant that lays eggs. A tap starts the run animation unless it is already running. The event
/// registered on the run state at 0.7 asks SL5Manager to spawn an egg at the position of child p.
/// </summary>
public class SL5Ant : AntTouchBase {
	private const string IDLE = "idle";
	private const string RUN = "run";
	public Animator mAnimator;
	private SPAnimStateMgr runAnim;
	private Transform eggBirth;

	protected class RunState : IBaseState<SL5Ant> {
		public override bool touchDown(Vector3 t){
			Target.WhenClickAntToEgg();
			return false;
		}
	}

	protected override void Start(){
		base.Start();
		runAnim = new SPAnimStateMgr(mAnimator);
		runAnim.RunStateAnimAdd(IDLE,IDLE,0);
		runAnim.RunStateAnimAdd(RUN,RUN,0);
		runAnim[RUN].addStateEvent(0.7f,BirthEgg);
		eggBirth = transform.Find("p");
		ChangToState(new RunState());
	}

	void WhenClickAntToEgg(){
		if(!runAnim[RUN].IsRunning()){
			runAnim[RUN].CrossFade(0.1f);
		}
	}

	void BirthEgg(){
		SL5Manager.Single.BirthOneEggAtPosition(eggBirth.position);
		IWSound.five_yihou_chanluan();
	}
}
