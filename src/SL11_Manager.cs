/*
 * Overrides both sync messages with bodies identical to the base manager's.
 */
using UnityEngine;

public class SL11_Manager : SL2_Manager {
	public override void MSGPlayerTongbuPlay () {
		m_SL2AntB.PlayIdleTongbu ();
	}
	
	public override void MSGFoodTongbuPlay () {
		CurrentFood.PlayRunsTongbu ();
	}
	
}
