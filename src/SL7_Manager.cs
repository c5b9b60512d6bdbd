using UnityEngine;

/// <summary>
/// Plays the fight sound and starts both ants' animations, whatever RunAnimation returns.
/// </summary>
public class SL7_Manager : AntTouchBase<SL7_Manager> {

	public SL7_AntA m_AntA;
	public SL7_AntB m_AntB;

	public void OnClickToFighting(){
		IWSound.seven_binyi_dajia();
		m_AntA.RunAnimation();
		m_AntB.RunAnimation();
	}
}
