/*
 * Keeps a ring of foods and which one is current. It cycles them on touch and relays the animation
 * sync messages between the ant and the current food.
 */
using UnityEngine;
using System.Collections.Generic;

public class SL2_Manager : AntTouchBase<SL2_Manager> {
	public List<SL2_Food> m_Foods;
	public SL2_AntB m_SL2AntB;
	public SL2_Food CurrentFood;
	int point;
	
	protected override void Start ()
	{
		base.Start ();
		
		// Finds CurrentFood's index by scanning from the end. If it is not in the list, point
		// stays 0.
		for (int i = m_Foods.Count - 1; i >= 0; i--) {
			if(CurrentFood == m_Foods[i]){
				point = i;
				break;
			}
		}
	}
	
	public void TransferFood () {
		// Wraps around the list. For example, with 3 foods, index 2 moves to 0.
		point = (point + 1) % m_Foods.Count;
		// The old food leaves before the next is shown, so only one sits at the show position.
		CurrentFood.ExitPlay ();
		CurrentFood = m_Foods [point];
		CurrentFood.BeginPlayReset();
	}
	

	public virtual void MSGPlayerTongbuPlay () {
		m_SL2AntB.PlayIdleTongbu ();
	}
	
	public virtual void MSGFoodTongbuPlay () {
		CurrentFood.PlayRunsTongbu ();
	}
}
