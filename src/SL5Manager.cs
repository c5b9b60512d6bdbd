using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Spawns eggs that are pushed left by physics, and removes them oldest first, one every six
/// seconds while any exist.
/// </summary>
public class SL5Manager : AntTouchBase<SL5Manager> {

	protected class CommandState : IBaseState<SL5Manager> {
		public override void Execute(SCTouch2D target){
			Target.updateDiedEgg(Time.deltaTime);
		}
	}

	public GameObject m_SL5Egg;
	float m_diedEggTime = 0;
	private List<GameObject> m_HandleEggs = new List<GameObject>();

	protected override void Start(){
		base.Start();
		ChangToState(new CommandState());
	}

	public void BirthOneEggAtPosition(Vector3 p){
		GameObject egg = Instantiate(m_SL5Egg,p,Quaternion.identity) as GameObject;
		Rigidbody2D rig = egg.rigidbody2D;
		rig.isKinematic = false;
		rig.AddForce(Vector2.right*-100);
		m_HandleEggs.Add(egg);
	}

	void updateDiedEgg(float t){
		if(m_HandleEggs.Count > 0){
			m_diedEggTime += t;
			// One timer serves the whole queue: three eggs laid together vanish at about 6, 12 and
			// 18 seconds, and the timer resets when the queue empties.
			if(m_diedEggTime>6){
				m_diedEggTime = 0;
				Destroy(m_HandleEggs[0]);
				m_HandleEggs.RemoveAt(0);
			}
		}else{
			m_diedEggTime = 0;
		}
	}

}
