/*
 * AI-side fighter that mirrors the player one at x 1.5 then 0.6, with z 1. It owns an AIState
 * that, while unpaused, broadcasts EVENT_PlayerB_TO_Punch at random intervals from the idle
 * update. Play start unpauses the AIState and every loss event pauses it.
 */
using UnityEngine;

public class GL10PlayerB : GL10Player {
	protected AIState m_AIState = new AIState ();


	protected override void OnStartTextData (IWGameEvent T)
	{
		base.OnStartTextData (T);

		SetAlpha (1f);
		ChangToSprite(SpriteState.Normal);
		ChangToState (new IdleAnimationState());

		Self.localPosition = new Vector3 (1.5f,0,1f);

		// The AI stays paused through the countdown and only starts punching on OnStartToPlay,
		// with a fresh timer, so its first punch waits the initial 2.5 seconds again.
		m_AIState = new AIState ();
		m_AIState.Pause = true;
	}

	protected override void OnStartToPlay (IWGameEvent T)
	{
		base.OnStartToPlay (T);
		Self.localPosition = new Vector3 (0.6f,0,1f);
		m_AIState.Pause = false;
	}

	protected override void OnRoleLose (IWGameEvent T)
	{
		base.OnRoleLose (T);
		var type = T.GetParameter<GL10Manager.ROLE_TYPE> (0);
		if (type == GL10Manager.ROLE_TYPE.AI) {
			
			ChangToLoseWater ();
			
		} else {
			ChangToState (null);
			ChangToSprite (SpriteState.Hit);
		}
		m_AIState.Pause = true;
	}

	protected override void OnUpdateIdle ()
	{
		m_AIState.Enter (this);
		m_AIState.Execute (this);
	}




	protected class AIState : IBaseState<GL10PlayerB> {

		private float time;
		private float maxTime = 2.5f;

		/// <summary>
		/// 起始时间
		/// </summary>
		private float MinTime = 1.5f;
		/// <summary>
		/// 结束时间
		/// </summary>
		private float MaxTime = 2.5f;

		public bool Pause = true;
		
		
		
		
		public override void Execute (SCTouch2D target)
		{
			if (Pause) {
				return ;
			}
			// Each punch resets the timer and draws the next interval from [1.5 − p, 2.5 − p],
			// where p is the fight progress. At p 0.5 the interval is 1.0 to 2.0 s; at p −0.5 it
			// is 2.0 to 3.0 s. So the AI punches faster as the fight nears the AI-loss edge.
			var value = Target.m_Fight.GetProgressValue ();
			var min = MinTime - value;
			var max = MaxTime - value;
			time += Time.deltaTime ;
			if (time > maxTime) {
				time = 0;
				maxTime = Random.Range (min,max);
				IWGameEventMgr.Instance.Broadcast(GL10EventDefine.EVENT_PlayerB_TO_Punch);
			}
			
			
		}
		
		
	}
}
