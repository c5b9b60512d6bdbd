/*
 * A rare ant. Its idle state forwards touches to JudgeStateTransfer, which plays the run animation
 * and starts a looping sound only while idle is playing. An event at the end of the run2 animation
 * stops that sound. EndFlyAnimation returns the ant to idle, and setFlySpeed maps a value through
 * a curve into the animator's speed parameter.
 */
using UnityEngine;

public class AL3_RAnt : AntTouchBase {
	const string IDLE = "AntRareStandby";
	const string ACTION = "AntRareAction";
	const string RUNS = "run";
	const string RUNS2 = "run2";

	public AnimationCurve mCurve;
	
	SPAnimStateMgr runAnim;
	AudioSource m_sound;


	class IdleState :IBaseState<AL3_RAnt> {
		
		public override bool touchDown (Vector3 t)
		{
			Target.JudgeStateTransfer();
			return false;
		}
	}

	protected override void Start ()
	{
		runAnim = new SPAnimStateMgr (gameObject);

		runAnim.RunStateAnimAdd (IDLE, IDLE);
		runAnim.RunStateAnimAdd (ACTION, ACTION);
		runAnim.RunStateAnimAdd (RUNS, RUNS);
		runAnim.RunStateAnimAdd (RUNS2, RUNS2);

		// Fires at normalized time 1, which is the end of run2. It needs m_sound to have been set
		// by an earlier touch.
		runAnim [RUNS2].addStateEvent (1f, () => {
			if (m_sound.isPlaying) {
				m_sound.Stop ();
			}
		});

		ChangToState (new IdleState());
	}
	
	void setFlySpeed(float t){
		// The curve remaps the input. For example, a curve that rises from 0 to 2 turns 0.5 into 1
		// before the value is written to the speed parameter.
		t = mCurve.Evaluate(t);
		runAnim.animator.SetFloat ("speed", t);
	}

	void EndFlyAnimation(){
		runAnim [IDLE].CrossFade (0.1f);
		ChangToState(new IdleState());
	}


	void JudgeStateTransfer(){
		if (runAnim [IDLE].IsRunning ()) {
			runAnim[RUNS].Play();
			// The AudioSource is fetched once, after the first IWSound call on this object. Later
			// touches only restart it when it is not playing.
			if (!m_sound) {
				IWSound.three_feimayi_dianji(gameObject);
				m_sound = gameObject.audio;
			}
			if (!m_sound.isPlaying) {
				m_sound.Play();
			}
		}
	}
	
}
