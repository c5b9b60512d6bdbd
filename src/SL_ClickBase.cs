using UnityEngine;

/// <summary>
/// Storybook object that plays its "run" clip once per tap: a tap is accepted only while the
/// Animator is in "idle". The controller brings run back to idle.
/// </summary>
public class SL_ClickBase : AntTouchBase {
	protected const string IDLE = "idle";
	protected const string RUN = "run";

	protected SPAnimStateMgr runAnim;

	protected override void Start(){
		base.Start();
		runAnim = new SPAnimStateMgr(getAnimator());
		runAnim.RunStateAnimAdd(IDLE, IDLE);
		runAnim.RunStateAnimAdd(RUN, RUN);
	}

	/// <summary>
	/// Starts RUN if the Animator is in IDLE and says whether it did. fade is the cross-fade
	/// time; 0 or less plays RUN from its start at once.
	/// </summary>
	public bool RunAnimation(float fade = 0.1f){
		if(runAnim == null || !runAnim[IDLE].IsRunning()) return false;
		if(fade <= 0f) runAnim[RUN].Play(0f);
		else runAnim[RUN].CrossFade(fade);
		return true;
	}

	/// <summary>
	/// true when the tap started the run.
	/// </summary>
	public override bool OnTouchDown(Vector3 T){
		return RunAnimation();
	}
}
