/*
 * On each touch, crossfades the Click animation in over 0.1 and plays a plant sound, unless Click
 * is already running. Start must register the Current and Click states before any touch can look
 * them up.
 */
using UnityEngine;


public class AL1_flower : AntTouchBase {
	public Animator mAnimator;

	public string Current;
	public string Click;

	protected SPAnimStateMgr runAnim;
	
	protected override void Start () 
	{
		runAnim = new SPAnimStateMgr (mAnimator);
		runAnim.RunStateAnimAdd (Current, Current);
		runAnim.RunStateAnimAdd (Click, Click);
	}
	
	public override bool OnTouchDown(Vector3 T){
		if(!runAnim[Click].IsRunning()){
			runAnim[Click].CrossFade(0.1f);
			IWSound.one_zhiwu_dianji ();
		}
		// Always returns false, whether or not the animation started.
		return false;
	}
}
