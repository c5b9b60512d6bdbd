/*
 * Runs the tug-of-war, using this object's x within ±1.4 as the fight position. Player punches
 * push it right by 0.16, or 0.48 under the Daliwan effect, and AI punches push it left by 0.16.
 * Crossing the left edge reports a player loss and crossing the right edge an AI loss, both
 * through EVENT_PlayerLoseOrWin. Pickup events open timed effects in GL10_Effect, whose open slots
 * are the only record of poison, rage and lightning.
 */
using UnityEngine;

public class GL10_Fight : AntTouchBase {

	const float MaxOffsetDistance = 1.4f;
    public GL10Player[] m_ReallyPlayAB;
	protected override void OnEnable ()
	{
		base.OnEnable ();
		IWGameEventMgr.Instance.AddListener(GL10EventDefine.EVENT_PlayerA_TO_Punch, PlayerA_TO_Punch);
		IWGameEventMgr.Instance.AddListener(GL10EventDefine.EVENT_PlayerB_TO_Punch, PlayerB_TO_Punch);
		IWGameEventMgr.Instance.AddListener(GL10EventDefine.EVENT_GAME_STATR, OnStartTextData);
		IWGameEventMgr.Instance.AddListener(GL10EventDefine.EVENT_GETSHANDIAN, OnEventGetShandian);
		IWGameEventMgr.Instance.AddListener(GL10EventDefine.EVENT_GETDUYAN, OnEventGetDuyan);
		IWGameEventMgr.Instance.AddListener(GL10EventDefine.EVENT_GETNUHUO, OnEventGetNuhuo);
		IWGameEventMgr.Instance.AddListener(GL10EventDefine.EVENT_VICTORY_COMPLETE, OnEventWin);
	}

	protected override void OnDisable ()
	{
		base.OnDisable ();
		IWGameEventMgr.Instance.RemoveListener(GL10EventDefine.EVENT_PlayerA_TO_Punch, PlayerA_TO_Punch);
		IWGameEventMgr.Instance.RemoveListener(GL10EventDefine.EVENT_PlayerB_TO_Punch, PlayerB_TO_Punch);
		IWGameEventMgr.Instance.RemoveListener(GL10EventDefine.EVENT_GAME_STATR, OnStartTextData);
		IWGameEventMgr.Instance.RemoveListener(GL10EventDefine.EVENT_GETSHANDIAN, OnEventGetShandian);
		IWGameEventMgr.Instance.RemoveListener(GL10EventDefine.EVENT_GETDUYAN, OnEventGetDuyan);
		IWGameEventMgr.Instance.RemoveListener(GL10EventDefine.EVENT_GETNUHUO, OnEventGetNuhuo);
		IWGameEventMgr.Instance.RemoveListener(GL10EventDefine.EVENT_VICTORY_COMPLETE, OnEventWin);
	}



	void OnStartTextData(IWGameEvent T)
	{
		// Centres the fight on each start, so progress begins at 0.
		Self.position = new Vector3(0,0, Self.position.z);
	}

    /// <summary>
    /// Flipped on each landed player punch so the two attack sounds alternate.
    /// </summary>
    bool m_boolAttackSound = false;

    void PlayerA_TO_Punch(IWGameEvent t)
    {
		// No punch lands while either fighter is mid-animation or lightning is active.
		if (!IsReallyABIdle ())
			return;

		// Poison blocks only the player's punches; AI punches still land.
		if (IsPoisoning())
		return;


		// MoveTheDistance returns true when the move ends the round, so hit reactions, the effect
		// and the sound play only when the round keeps running. For example, a rage punch of 0.48
		// from x 1.3 reaches 1.78 and triggers AILose instead.
		if (!MoveTheDistance (0.16f * (IsSuperman () ? 3 : 1))) {
			m_ReallyPlayAB [0].OnHitting ();
			m_ReallyPlayAB [1].OnBeingHit ();

			GL10Manager.Single.OnClickEffectAtPosition (
				Self.TransformPoint(new Vector3(0.5f,0,-1f))
				);

            m_boolAttackSound = !m_boolAttackSound;
            if(m_boolAttackSound)
            {
                IWSound.gedou_mayi_gongji1();
            }
            else
            {
                IWSound.gedou_mayi_gongji2();
            }
            
        }
    }

	void PlayerB_TO_Punch(IWGameEvent T)
	{
        if (!IsReallyABIdle())
            return;

        if (!MoveTheDistance(-0.16f))
        {
			m_ReallyPlayAB[0].OnBeingHit();
			m_ReallyPlayAB[1].OnHitting();

			GL10Manager.Single.OnClickEffectAtPosition(
				Self.TransformPoint (new Vector3(-0.5f,0,-1f))
				);

            IWSound.gedou_NPC_gongji();
        }		
	}

	
	void OnEventGetShandian(IWGameEvent T)
	{
		// Lightning hides both fighters and cancels poison and rage. After 1.2 s the lightning
		// slot is cleared and the fighters reappear idle; until then IsReallyABIdle blocks all
		// punches.
		if (IsCanShanDian ()) 
        {
			ClosePlayerAB();
			CloseDumogu ();
			CloseNuhuo ();
			GL10_Effect.Single.setParams(
				GL10Prop.PTOP_TYPE.T_Shandian,
				()=>
				{
					CloseShandian ();
					OpenPlayerAB();
				},1.2f);

            IWSound.gedou_chudian();
        }
	}
	void OnEventGetDuyan(IWGameEvent T)
	{
		if (IsCanGetDumogu()) 
        {
			// Poison cancels rage and lasts 0.3 s.
			CloseNuhuo();
			GL10_Effect.Single.setParams(
				GL10Prop.PTOP_TYPE.T_Dumogu,
				()=>
				{
					CloseDumogu ();
				},0.3f);
		}
	}
	void OnEventGetNuhuo(IWGameEvent T)
	{
		// Rage cannot start while poisoned; it lasts 4 s and triples the player's push.
		if (IsPoisoning ())
			return;
		if (IsCanGetDaliwan ()) 
        {
			GL10_Effect.Single.setParams(
				GL10Prop.PTOP_TYPE.T_Daliwan,
				()=>
				{
					CloseNuhuo ();
				},4.0f);
		}
	}


	void OnEventWin(IWGameEvent T)
	{
		ClosePlayerAB ();
	}

	bool IsReallyABIdle()
	{
		return m_ReallyPlayAB [0].IsIdleState () && m_ReallyPlayAB [1].IsIdleState () && IsCanShanDian ();
	}


	void ClosePlayerAB()
	{
		foreach(var v in m_ReallyPlayAB)
		{
			v.gameObject.SetActive(false);
		}
	}
	void OpenPlayerAB()
	{
		foreach(var v in m_ReallyPlayAB)
		{
			v.gameObject.SetActive(true);
			v.OnIdle();
		}
	}






	bool IsCanShanDian()
	{
		return GL10_Effect.Single.IsCanEffect (GL10Prop.PTOP_TYPE.T_Shandian);
	}
	bool IsCanGetDumogu()
	{
		return GL10_Effect.Single.IsCanEffect (GL10Prop.PTOP_TYPE.T_Dumogu);
	}
	bool IsCanGetDaliwan()
	{
		return GL10_Effect.Single.IsCanEffect (GL10Prop.PTOP_TYPE.T_Daliwan);
	}


	void OpenShandian()
	{
		GL10_Effect.Single.OpenEffect (GL10Prop.PTOP_TYPE.T_Shandian);
	}

	void CloseShandian()
	{
		GL10_Effect.Single.CloseEffect (GL10Prop.PTOP_TYPE.T_Shandian);
	}
	void OpenDumogu()
	{
		GL10_Effect.Single.OpenEffect (GL10Prop.PTOP_TYPE.T_Dumogu);
	}
	void CloseDumogu()
	{
		GL10_Effect.Single.CloseEffect (GL10Prop.PTOP_TYPE.T_Dumogu);
	}
	void OpenNuhuo()
	{
		GL10_Effect.Single.OpenEffect (GL10Prop.PTOP_TYPE.T_Daliwan);
	}
	void CloseNuhuo()
	{
		GL10_Effect.Single.CloseEffect (GL10Prop.PTOP_TYPE.T_Daliwan);
	}

	bool IsPoisoning()
	{
		return !GL10_Effect.Single.IsCanEffect (GL10Prop.PTOP_TYPE.T_Dumogu);
	}

	bool IsSuperman()
	{
		return !GL10_Effect.Single.IsCanEffect (GL10Prop.PTOP_TYPE.T_Daliwan);
	}


	/// <summary>
	/// 获得当前斗争竞赛的进度。
	/// </summary>
	/// <returns>The progress value.</returns>
	public float GetProgressValue()
	{
		// Returns about -1 to 1; for example, x -0.7 gives -0.5. The AI punch timer and the
		// progress bar both read this value.
		return Self.position.x/MaxOffsetDistance;
	}

	bool MoveTheDistance(float p)
	{
			
		// The code moves first and checks afterwards, so the position can end up to one step past
		// an edge. Both checks are strict, so landing exactly on 1.4 does not end the round.
		Self.position += Vector3.right * p;

		if (Self.position.x < -MaxOffsetDistance) {

			PlayerLose ();
			return true;
		}

		if (Self.position.x > MaxOffsetDistance) {

			AILose();
			return true;
			
		}		

		return false;
	}

	

	void PlayerLose()
	{

		// A player loss also clears poison and rage; an AI loss leaves them open.
		CloseDumogu();
		CloseNuhuo ();
		IWGameEventMgr.Instance.Broadcast(GL10EventDefine.EVENT_PlayerLoseOrWin,GL10Manager.ROLE_TYPE.PLAY);
	}

	void AILose()
	{
		IWGameEventMgr.Instance.Broadcast(GL10EventDefine.EVENT_PlayerLoseOrWin,GL10Manager.ROLE_TYPE.AI);
	}
}
