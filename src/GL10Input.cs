/*
 * Moves a tappable object to random points along the path named "GuPath" and counts taps on it
 * during the fight. Fight start shows the object and enters RunState, and game over hides it and
 * clears the state. RunState broadcasts each tap with the object's position and the running count.
 * After five taps or four seconds it resets and moves the object. Five taps also broadcast a click
 * success.
 */
using UnityEngine;

public class GL10Input : AntTouchBase
{

    public GameObject m_GuGameObject;
    protected override void OnEnable()
    {
        base.OnEnable();
        IWGameEventMgr.Instance.AddListener(MyEventType.EVENT_SDM_FIGHT_START,OnStartToPlayGame);
        IWGameEventMgr.Instance.AddListener(MyEventType.EVENT_SDM_GAME_OVER, OnLoseOrWin);
    }
    protected override void OnDisable()
    {
        base.OnDisable();
        IWGameEventMgr.Instance.RemoveListener(MyEventType.EVENT_SDM_FIGHT_START, OnStartToPlayGame);
        IWGameEventMgr.Instance.RemoveListener(MyEventType.EVENT_SDM_GAME_OVER, OnLoseOrWin);

    }

    protected override void Start()
    {
        base.Start();
        // RndPath must be filled before OnCompleteOnceClick reads it, so these calls keep this
        // order; hiding afterwards leaves the object placed but invisible until fight start.
        RndPath = iTweenPath.GetPath("GuPath");
        OnCompleteOnceClick();
        HideTheGu();
    }

    void OnLoseOrWin(IWGameEvent T)
    {
        HideTheGu();
        ChangToState(null);
    }


    protected class RunState : SCTouch2D.IBaseState<GL10Input>
    {
        /// <summary>
        /// Five taps inside one four-second window win a round; either limit resets both counters.
        /// </summary>
        const int maxClickCount = 5;
        const float maxClickTime = 4;

        float clickTime = 0;
        int clickCount = 0;
        public override bool touchDown(Vector3 t)
        {
            IWSound.gedou_gu_qiaoji();
            clickCount++;
            // The count travels as parameter 1, which GL10Manager reads to choose the popup
            // number, so the first tap shows 1 and the fifth shows 5.
            IWGameEventMgr.Instance.Broadcast(MyEventType.EVENT_SDM_FIGHT_CLICK, Target.Self.position,clickCount);
            return false;
        }
        public override void Enter(SCTouch2D target)
        {
            base.Enter(target);
            InitData();
        }
        public override void Execute(SCTouch2D target)
        {
            clickTime += Time.deltaTime;
            // The timeout is tested before the tap count, so if time passes four seconds in the
            // same frame the fifth tap lands, the round resets with no success broadcast.
            if (clickTime > maxClickTime)
            {
                InitData(); Target.OnCompleteOnceClick(); return;
            }
            if (clickCount >= maxClickCount)
            {
                InitData();
                Target.OnCompleteOnceClick();
                IWGameEventMgr.Instance.Broadcast(MyEventType.EVENT_SDM_FIGHT_CLICK_SUCCESS);
            }
        }

        private void InitData()
        {
            clickTime = 0;
            clickCount = 0;
        }
    }

    Vector3[] RndPath;
    void OnCompleteOnceClick()
    {
        // Random.value in [0,1] is the fraction along the path, for example 0.5 for its middle.
        setPosition2D(iTween.PointOnPath(RndPath, Random.value));
    }
    void OnStartToPlayGame(IWGameEvent mEvent)
    {
		this.ShowTheGu();
        ChangToState(new RunState());
    }

    void ShowTheGu()
    {
        m_GuGameObject .SetActive(true);
    }
    void HideTheGu()
    {
        m_GuGameObject.SetActive(false);
    }
}
