/*
 * Handles the end-of-round text. A lose UI event starts the lose letters, or, for an AI loss, the
 * win animation, which broadcasts EVENT_VICTORY_COMPLETE. EVENT_RESET_PLAY, sent once the lose
 * letters finish, enables the collider and waits for a tap. That tap hides the letters and
 * broadcasts EVENT_GAME_STATR to restart.
 */
using UnityEngine;

public class GL10_EndUIText : AntTouchBase
{


    public GL10_Lose m_Lose;
	public GameObject m_Win;

    public Collider2D theCollider2D;


    protected override void OnEnable()
    {
        base.OnEnable();
        IWGameEventMgr.Instance.AddListener(GL10EventDefine.EVENT_PlayerLoseUI, OnUITextShow);
        IWGameEventMgr.Instance.AddListener(GL10EventDefine.EVENT_RESET_PLAY, OnEventResetPlay);

    }

	protected override void OnDisable ()
	{
        base.OnDisable();
        IWGameEventMgr.Instance.RemoveListener(GL10EventDefine.EVENT_PlayerLoseUI, OnUITextShow);
        IWGameEventMgr.Instance.RemoveListener(GL10EventDefine.EVENT_RESET_PLAY, OnEventResetPlay);

    }

    protected class WaitClickState : IBaseState<GL10_EndUIText>
    {
        public override bool touchDown(Vector3 t)
        {
            if (Input.GetMouseButton(0))
            {
                // The collider stays off until OnEventResetPlay turns it back on.
                Target.theCollider2D.enabled = false;

                Target.m_Lose.ResetUI();
                IWGameEventMgr.Instance.Broadcast(GL10EventDefine.EVENT_GAME_STATR);
                
                Target.ChangToState(null);
            }

            return false;
        }

    }

    void OnUITextShow(IWGameEvent T)
    {
        // Reads parameter 1 of the event, whereas the fighters' loss handlers read parameter 0.
        var type = T.GetParameter<GL10Manager.ROLE_TYPE>(1);
        if (type == GL10Manager.ROLE_TYPE.PLAY)
        {
            IWSound.gedou_shibai();
            m_Lose.BeginLoseUI();
        }
        else
        {
            // Any type other than PLAY takes the win path.
            WaitGoToDoing(0.5f, OnWin);
        }

	
	}

	void OnWin()
	{
		m_Win.SetActive (true);

		const string run = "run";
		var anim = new SPAnimStateMgr (m_Win);
		anim.RunStateAnimAdd (run, run, 0);
		anim [run].addStateEvent (1, () => {

            if (Debug.isDebugBuild)
                Debug.Log("Game Win");

            IWGameEventMgr.Instance.Broadcast (GL10EventDefine.EVENT_VICTORY_COMPLETE);
		}, false);


        IWSound.gedou_shengli();
    }


    void OnEventResetPlay(IWGameEvent T)
    {
        theCollider2D.enabled = true;
        ChangToState(new WaitClickState());
    }
}
