/*
 * Plays its animation and spawns a copy of an effect object at a fixed spot, rotated 40 degrees
 * clockwise about z. The copy is destroyed after two seconds.
 */
using UnityEngine;

public class SL14_Aphid : SL_ClickBase {
	private Transform m_Pi;

	public void Play(){
		RunAnimation (0);
		GameObject go = Instantiate (Pi.gameObject) as GameObject;
		go.transform.position = new Vector3(-2.16f,1.06f,0);
		go.transform.localEulerAngles = Vector3.forward * -40;
		Destroy (go, 2);
		IWSound.fourteen_yachong_paopao ();
	}
	
	private Transform Pi {
		get {
			// Finds the effect under the object named "__" on first use, then caches it.
			if (!m_Pi) {
				m_Pi = GameObject.Find("__").transform.Find("SL14_FX");	
			}
			return m_Pi;
		}
	}
}
