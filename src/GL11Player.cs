/*
 * Moves the catcher sideways toward the touch point and changes its behaviour on game events. In
 * RUNSTATE each frame eases the speed toward plus or minus MaxSpeed and shifts the position, which
 * also drives the animator's speed parameter and a footstep sound. Taking a bomb disables the
 * colliders and drops to a plain state. The bomb animation then scatters the carried sweets,
 * clears the score and, near its end, broadcasts the recovery event that restores running and the
 * colliders.
 */
using UnityEngine;

public class GL11Player : AntTouchBase
{
    private const string IDLE = "idle";
    private const string RUNS = "run";
    private const string BOMB = "bomb";

    public Animator mAnimtorSelf;
    /// <summary>
    /// Per-frame step at full speed in world units; the animator's speed parameter is step divided
    /// by this, so it stays within -1..1.
    /// </summary>
    float MaxSpeed = 0.081f;
    float speed;

    SPAnimStateMgr runAnim;
    AudioSource m_Sound;

    void AtMoveStep(float step)
    {
        // Any nonzero step sets up the footstep source the first time, after the sound call, and
        // restarts it whenever it has finished, so steps sound back to back while moving; a zero
        // step only updates the animator.
        if (step != 0)
        {
            if (!m_Sound)
            {
                IWSound.JDX_zoulu(this.gameObject);
                m_Sound = this.gameObject.audio;
                m_Sound.loop = false;
            }
            if (!m_Sound.isPlaying)
            {
                m_Sound.Play();
            }
        }
        mAnimtorSelf.SetFloat("speed", step / MaxSpeed);
        Self.position += Vector3.right * step;
    }

    /// <summary>
    /// Index 1 must exist: the bomb scatter takes the children of that collider's transform.
    /// </summary>
    public Collider2D[] m_AllCollider2DS;
    void AllCollider2DUsed(bool use)
    {
        foreach (var c in m_AllCollider2DS)
            c.enabled = use;
    }

    protected override void Start()
    {
        base.Start();

        runAnim = new SPAnimStateMgr(mAnimtorSelf);
        runAnim.RunStateAnimAdd(new string[] {IDLE, RUNS, BOMB },0);
        // Bomb animation events: the break sound at 0, the scatter at 0.1, and at 0.97 the
        // recovery broadcast, which also unpauses spawning in GL11Manager.
        runAnim[BOMB].addStateEvent(0.1f, AtSomethingZhafei, false);
        runAnim[BOMB].addStateEvent(0, AtBombSay_Sui_word, false);
        runAnim[BOMB].addStateEvent(0.97f, ()=>{
            IWGameEventMgr.Instance.Broadcast(GameEventKey.KEY_BOMBREVERT);
        }, false);
    }
    protected override void OnEnable()
    {
        base.OnEnable();
        IWGameEventMgr.Instance.AddListener(GameEventKey.KEY_RESRT, OnEventGameInit);
        IWGameEventMgr.Instance.AddListener(GameEventKey.KEY_GAMEBECOMEBLACK, OnEventGameBecomeBlack);
        IWGameEventMgr.Instance.AddListener(GameEventKey.KEY_GAMEGETBOMB, OnEventGetBomb);
        IWGameEventMgr.Instance.AddListener(GameEventKey.KEY_BOMBREVERT, OnEventOnRecovery);
        IWGameEventMgr.Instance.AddListener(GameEventKey.KEY_SCORECOMPLATE, OnEventGameCompleteBefore);
        IWGameEventMgr.Instance.AddListener(GameEventKey.KEY_GAMECOMPLETE, OnEventGameComplete);
    }
    protected override void OnDisable()
    {
        base.OnDisable();
        IWGameEventMgr.Instance.RemoveListener(GameEventKey.KEY_RESRT, OnEventGameInit);
        IWGameEventMgr.Instance.RemoveListener(GameEventKey.KEY_GAMEBECOMEBLACK, OnEventGameBecomeBlack);
        IWGameEventMgr.Instance.RemoveListener(GameEventKey.KEY_GAMEGETBOMB, OnEventGetBomb);
        IWGameEventMgr.Instance.RemoveListener(GameEventKey.KEY_BOMBREVERT, OnEventOnRecovery);
        IWGameEventMgr.Instance.RemoveListener(GameEventKey.KEY_SCORECOMPLATE, OnEventGameCompleteBefore);
        IWGameEventMgr.Instance.RemoveListener(GameEventKey.KEY_GAMECOMPLETE, OnEventGameComplete);
    }
    void OnEventGameInit(IWGameEvent T)
    {
        this.ChangToState(new RUNSTATE());
    }
    void OnEventGameBecomeBlack(IWGameEvent T)
    {
        runAnim[BOMB].Play();
    }
    void OnEventGetBomb(IWGameEvent T)
    {
        // Leaving RUNSTATE stops touch-driven movement, and the disabled colliders stop any catch
        // until recovery.
        this.ChangToState(new SCTouch2D.BaseState());
        AllCollider2DUsed(false);
    }
    void OnEventOnRecovery(IWGameEvent T)
    {
        this.ChangToState(new RUNSTATE());
        AllCollider2DUsed(true);
    }

    void OnEventGameCompleteBefore(IWGameEvent T)
    {
        // A zero step sets the animator's speed to 0 without moving; the colliders go off and the
        // state is cleared so touches no longer move the catcher.
        this.AtMoveStep(0);
        this.AllCollider2DUsed(false);
        ChangToState(null);
    }
    void OnEventGameComplete(IWGameEvent T)
    {
        this.gameObject.SetActive(false);
    }

    //MEthodForAnime
    void AtBombSay_Sui_word()
    {
        //碎了
        IWSound.JDX_shuai();
    }

    void AtSomethingZhafei()
    {
        //重复收集
        IWGameEventMgr.Instance.Broadcast(GameEventKey.KEY_CLEARCOIN);

        var root = m_AllCollider2DS[1].transform;
        int c = root.childCount;
        while (c-- > 0)
        {
            var ball = root.GetChild(c);
            var ball_body = ball.rigidbody2D;
            ball_body.collider2D.isTrigger = true;
            ball_body.isKinematic = false;

            float angle = Random.value > 0.5f ? Random.Range(20.0f * Mathf.Deg2Rad, 80.0f * Mathf.Deg2Rad) : Random.Range(100.0f * Mathf.Deg2Rad, 160.0f * Mathf.Deg2Rad);
            float angle_force = 350.0f;
            ball_body.AddForce(new Vector2(Mathf.Cos(angle) * angle_force, Mathf.Sin(angle) * angle_force));
        }
        root.DetachChildren();
        Handheld.Vibrate();
    }

    //-----------------------------/
    // 子状态
    //------------------------------//
    protected class RUNSTATE : SCTouch2D.IBaseState<GL11Player>
    {
        bool isTouch = false;
        float desX;
        /// <summary>
        /// Only records the target x; Execute reads it and clears the flag, so a frame without
        /// touchMove counts as no touch.
        /// </summary>
        public override bool touchMove(Vector3 t)
        {
            isTouch = true;
            desX = t.x;
            return base.touchMove(t);
        }

        public override void Execute(SCTouch2D target)
        {
            float speed = 0;
            Vector3 current = Target.Self.position;
            float v = 0;
            // Outside a 0.1 dead zone the wanted speed is MaxSpeed toward the touch. Otherwise the
            // speed is zeroed at once, so stopping is instant while starting eases in.
            if (isTouch && Mathf.Abs(current.x - desX) > 0.1f)
            {
                if (desX > current.x) v = 1.0f;
                else if (desX < current.x) v = -1.0f;
                current.x = desX;
                speed = Target.MaxSpeed * v;
            }
            else
            {
                Target.speed = 0;
            }

            // With t = deltaTime * 20 the speed covers about a third of the gap per frame at 60
            // fps (20 / 60 ≈ 0.33).
            Target.speed = Mathf.Lerp(Target.speed, speed, Time.deltaTime * 20f);
            Target.AtMoveStep(Target.speed);
            isTouch = false;
        }
    }
}
