/*
 * While its own idle is playing, a touch plays the run state on this sprite and on every listed
 * animator by state name, with a sound. Touches during a run are ignored, and it always returns
 * false.
 */
using UnityEngine;

public class SL13_Sprite : AntTouchBase {
	const string IDLE = "idle";
	const string RUNS = "run";

	public Animator[] somethings;
	public Animator m_selfAnimator;
	
	SPAnimStateMgr runAnim;
	
	protected override void Start ()
	{
		base.Start ();

		runAnim = new SPAnimStateMgr (m_selfAnimator);
		runAnim.RunStateAnimAdd (IDLE, IDLE);
		runAnim.RunStateAnimAdd (RUNS, RUNS);
	}
	
	public override bool OnTouchDown (Vector3 T) {
		if (runAnim [IDLE].IsRunning ()) {
			runAnim[RUNS].Play();
			foreach (var item in somethings) {
				item.Play(RUNS);
			}
			IWSound.thirteen_taichongzi();
		}

		return false;
	}
	
}
