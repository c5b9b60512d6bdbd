/*
 * Keeps a hole object that HOLE_WRONG_LATER sets falling through DownState and RESET_GAME stops by
 * clearing the state; OnShow activates it if inactive, or, if it is already active, moves it back
 * to the position recorded in Start.
 */
using UnityEngine;

public class GL12Hole : AntBase
{
    Vector3 startPosition;

	public void OnShow()
	{
		if(!gameObject.activeSelf)
		{
			gameObject.SetActive(true);
		}
		else
			Self.position = startPosition;
	}

	protected override void Start ()
	{
		base.Start();
		startPosition = Self.position;
	}

	protected override void OnEnable ()
	{
		base.OnEnable ();
		IWGameEventMgr.Instance.AddListener(EVENT_CODE.HOLE_WRONG_LATER, OnEventWrongLater);
		IWGameEventMgr.Instance.AddListener(EVENT_CODE.RESET_GAME, OnEventResetGame);
	}

	protected override void OnDisable ()
	{
		base.OnDisable ();
		IWGameEventMgr.Instance.RemoveListener(EVENT_CODE.HOLE_WRONG_LATER, OnEventWrongLater);
		IWGameEventMgr.Instance.RemoveListener(EVENT_CODE.RESET_GAME, OnEventResetGame);
	}

	protected virtual void OnEventWrongLater(IWGameEvent T)
	{
		MainFSM.ChangeState(new DownState());
	}

	protected virtual void OnEventResetGame(IWGameEvent T)
	{
		MainFSM.ChangeState(null);
	}


	protected class DownState : SCTouchObject.BaseState<SCTouchObject>
	{
		public float speed = 4f;
		public override void Execute (SCTouchObject target)
		{
			// Runs each frame while this is the current state, dropping 4 units per second until a
			// state change ends it.
			Target.Self.position += Vector3.down*Time.deltaTime*speed;
		}
	}



}
