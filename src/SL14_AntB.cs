/*
 * A touch starts the run animation from time 0. Only if that succeeds does the aphid play too. A
 * sound fires halfway through the run.
 */
using UnityEngine;

public class SL14_AntB : SL_ClickBase {
	public SL14_Aphid m_Aphid;
	
	
	public override bool OnTouchDown (Vector3 T)
	{
		if (RunAnimation (0.0f)) {
			m_Aphid.Play();
			return true;
		}
		return false;
	}
	
	protected override void Start ()
	{
		base.Start ();
		runAnim [RUN].addStateEvent (0.5f, ()=>{
			IWSound.fourteen_mayi_chipaopao();
		});
	}
	
	
}
