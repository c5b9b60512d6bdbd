/*
 * Reached through Single. Plays a fight sound and starts both ants' animations together.
 */
using UnityEngine;

public class SL10Manager : AntTouchBase<SL10Manager> {
	public SL10_AntA m_AntA;
	public SL10_AntB m_AntB;
	
	
	public void OnClickToFighting(){
		IWSound.ten_mayi_dajia ();
		m_AntA.RunAnimation ();
		m_AntB.RunAnimation ();
	}
	
}
