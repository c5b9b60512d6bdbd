/*
 * The 2D-touch counterpart of AntBase: updates reach SCTouch2D only while the game is running, and
 * WaitGoToDoing runs an action after a delay through a coroutine.
 */
using UnityEngine;
using System.Collections;

public class AntTouchBase : SCTouch2D {

	public AntTouchBase() : base (){}

	public override void OnUpdate(){
		if(IsIWGameRunning())
			base.OnUpdate();
	}

	protected virtual void OnEnable(){}
	protected virtual void OnDisable(){}
	
	protected bool IsIWGameRunning(){
		return IWGameManager.Instance.IsGameRunning();
	}

	protected void WaitGoToDoing(float time,System.Action doing){
		StartCoroutine(WaitToDoing(time,doing));
	}
	
	protected IEnumerator WaitToDoing(float time,System.Action doing){
		yield return new WaitForSeconds(time);
		doing();
	}
}
