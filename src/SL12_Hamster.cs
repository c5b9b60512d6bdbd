/*
 * A hamster that hides 0.5 units behind its start position along its local right. A run pokes it
 * out over 0.35 seconds, plays its action for one second, and slides it back in 0.1 seconds. It
 * then clears its state, so it can be started again.
 */
using UnityEngine;

public class SL12_Hamster : AntTouchBase {
	const string WALK = "SL12_AntA_Walk";
	const string ACTION = "SL12_AntA_Action";
	const string IDLE = "SL12_AntA_Standby";
	
	public Animator mAnimator;
	
	SPAnimStateMgr runAnim;

	Vector3 hidePosition;

	Vector3 dirRight;
	
	
	protected override void Start ()
	{
		base.Start ();
		runAnim = new SPAnimStateMgr(mAnimator);
		runAnim.RunStateAnimAdd(IDLE,IDLE);
		runAnim.RunStateAnimAdd(WALK,WALK);
		runAnim.RunStateAnimAdd(ACTION,ACTION);
		runAnim [IDLE].Play ();
		
		
		// Shifts the object 0.5 units back along its own right axis. The stored hide position and
		// direction are taken after this shift.
		Self.Translate (Vector3.right * -0.5f);
		hidePosition = Self.position;
		dirRight = Self.TransformDirection (Vector3.right);
	}
	
	void setTranslate(float x){
		// The offset is clamped to 0 to 0.5 units. For example, x = 0.5 places it 0.25 units out.
		Self.position = (hidePosition + dirRight * Mathf.Clamp01(x) * 0.5f);
	}

	public bool BeginToRunState(){
		// Starts only when no state is active, and the return value tells the caller whether it
		// started.
		if (getCurrentState () == null) {
			runAnim [WALK].CrossFade (0.1f);
			ChangToState (new RunState ());
			return true;
		}
		return false;
	}
	
	void EndRunState(){
		ChangToState (null);
	}
	

	
	protected class RunState : IBaseState<SL12_Hamster> {
		float t = 0;
		float delay = 0;
		/// <summary>
		/// Steps are -1 setup, 0 delay, 1 slide out, 2 action, 3 hold, 4 slide in, and 5 finish.
		/// </summary>
		int state = -1;
		
		public override void Execute (SCTouch2D target)
		{
			switch(state){
			case -1:
				delay = 0;
				state = 0;
				break;
			case 0:
				t += Time.deltaTime;
				if(t > delay){
					t = 0;
					state = 1;
				}
				break;
			case 1:
				t += Time.deltaTime;
				// With t = 0.175, the argument is 0.5, so the hamster is halfway out.
				Target.setTranslate(t / 0.35f);
				if(t > 0.35f){
					state = 2;
				}
				break;
			case 2:
				Target.runAnim[ACTION].CrossFade(0.1f);
				t = 0;
				state = 3;
				break;
			case 3:
				t += Time.deltaTime;
				if(t > 1){
					// Counting down from 0.1 makes the slide back take 0.1 seconds.
					t = 0.1f;
					state = 4;
				}
				break;
			case 4:
				t -= Time.deltaTime;
				Target.setTranslate(t / 0.1f);
				if(t < 0){
					state = 5;	
				}
				break;
			case 5:
				Target.EndRunState();
				break;
			}
		}
	}
}
