/*
 * Connects the two ants and the hamsters. It passes talk and idle animation messages to the other
 * ant.
 */
using UnityEngine;
using System.Collections.Generic;

public class SL12_Manager : AntTouchBase<SL12_Manager> {
	public SL12_Ant m_CurrentPlayer;
	public SL12_Ant m_OtherPlayer;

	public List<SL12_Hamster> m_Hides;
	
	public void MSGOtherCommunication () {
		m_OtherPlayer.BeginAnimCommunication ();
	}
	
	public void MSGOtherIdle () {
		m_OtherPlayer.BeginAnimIdle ();
	}

	public bool OnClickDong(){
		bool next = false;
		// Tries every hamster without stopping early, so all idle ones start. It returns true if
		// any started, and false for an empty list.
		foreach (var item in m_Hides) {
		 	if(item.BeginToRunState())
				next = true;
		}
		return next;
	}
}
