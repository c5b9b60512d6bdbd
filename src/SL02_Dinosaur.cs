/*
 * Reuses the flower's click animation but adds a sound event at normalized time 0.02 of Click. It
 * overrides the touch so that the flower's plant sound is not played.
 */
using UnityEngine;

public class SL02_Dinosaur : AL1_flower {
	
	protected override void Start ()
	{
		base.Start ();
		runAnim [Click].addStateEvent (0.02f, ()=>{
			IWSound.two_konglong_houjiao();
		});
	}
	
	public override bool OnTouchDown(Vector3 T){
		if(!runAnim[Click].IsRunning()){
			runAnim[Click].CrossFade(0.1f);
		}
		return false;
	}
}
