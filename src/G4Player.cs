/*
 * The player's flying character, driven by nested state classes that reach its fields through
 * Target. InitGameToFly slides it in along firstFlightCurve, then FirstLaterDelayFlight either
 * keeps it (main player) or destroys it. PlayGameIng starts RunState, where touch drags steer it
 * and idle frames let it hover. Fog clouds (HandleToWuyun) and tornadoes (HandleToLongjuanfeng)
 * interrupt RunState with scripted paths, and each path ends by re-entering RunState.
 * BeginToCatchWife undoes whatever hazard visuals are active and runs MaxSpeedCatchUpWife into
 * CompleteState. The lazily filled m_AllSP and dianAnim are shared across these states.
 */
using UnityEngine;

public class G4Player : G4Role
{
    /// <summary>
    /// 飞行中的动作名称
    /// </summary>
    const string FeiXing = "feixing";
    /// <summary>
    /// 静止不动飞行的动作名称
    /// </summary>
    const string RunAnim = "run";

    /// <summary>
    /// 动画管理器
    /// </summary>
    public Animator mAnimator;
    /// <summary>
    /// 开始飞行曲线
    /// </summary>
    public AnimationCurve firstFlightCurve;

    /// <summary>
    /// 蜜蜂控制动画
    /// </summary>
    public GameObject IdleObject;
    /// <summary>
    /// 触电动画
    /// </summary>
    public GameObject DianObject;
    /// <summary>
    /// 碰撞主体 层级4
    /// </summary>
    public GameObject HitCollider2D;

    /// <summary>
    /// 静止帧动画
    /// </summary>
    SPAnimStateMgr runAnim;
    /// <summary>
    /// 触电动画
    /// </summary>
    SPAnimStateMgr dianAnim;

    /// <summary>
    /// 精灵集合
    /// </summary>
    SpriteRenderer[] m_AllSP;

    /// <summary>
    /// 当前的速度
    /// </summary>
    float Speed = 0;
    /// <summary>
    /// 期望速度
    /// </summary>
    float DesSpeed = 0.03f;
    /// <summary>
    /// 最大的速度
    /// </summary>
    float MaxSpeed = 0.04f;

    protected override void Start()
    {
        // 随机位置产生器
        OriginalPosition = new RandomPositionTime();
        runAnim = new SPAnimStateMgr(mAnimator);
        runAnim.RunStateAnimAdd(FeiXing, FeiXing);
        runAnim.RunStateAnimAdd(RunAnim, RunAnim);

        // Only the "run" clip plays at start, and the animator's "speed" float set through
        // setAnimSpeed drives its pace.
        runAnim[RunAnim].Play();
    }


    /// <summary>
    /// 从速度获取动画
    /// </summary>
    void FlyFromSpeed()
    {
        Speed = Mathf.Clamp(Mathf.Lerp(Speed, DesSpeed, Time.deltaTime * 2), -MaxSpeed, MaxSpeed);
        Self.Translate(Vector3.right * Speed);
        setAnimSpeed(Speed / MaxSpeed);
    }

    public override void setAnimSpeed(float t)
    {
        // Only the magnitude goes to the animator: a speed of -0.5 and one of 0.5 both set "speed"
        // to 0.5.
        if (t < 0) t = -t;
        runAnim.animator.SetFloat("speed", t);
    }

    /// <summary>
    /// 初始状态为前进
    /// </summary>
    public void InitGameToFly()
    {
        ChangToState(new BeginToFlyForward());
    }

    /// <summary>
    /// 前进状态的时候调用
    /// </summary>
    public void FirstLaterDelayFlight()
    {
        // Only the instance that G4Manager reports as the main player goes on to BeginToFlyLater;
        // any other instance removes its own GameObject here.
        if (G4Manager.Single.IsMainPlayer(this))
        {
            ChangToState(new BeginToFlyLater());
        }
        else // 如果玩家都没有触控正常本身销毁
        {
            Destroy(gameObject);
        }
    }
    /// <summary>
    /// 游戏正常进行中
    /// </summary>
    public void PlayGameIng()
    {
        // invincibleTime is 0 so normal play starts fully opaque and can be hit at once. A bare
        // new RunState() keeps its default of 1 second.
        ChangToState(new RunState { invincibleTime = 0 });
    }
    /// <summary>
    /// 循环追赶太太努力奔跑
    /// </summary>
    void LoopStriveSpeed()
    {
        // The strive value is the horizontal distance from the fixed point divided by the span up
        // to LimitedRight. With the default fixed x of -3 and a limit of 4, x = 0.5 gives 3.5 / 7
        // = 0.5. G4PlayerWife's RunState reads chaseSpeed to drive its own animation.
        float t = getStriveSpeed();
        G4Manager.Single.Data.chaseSpeed = t;
        setAnimSpeed(t);
    }

    /// <summary>
    /// 接触到雾云
    /// </summary>
    public bool HandleToWuyun()
    {
        // Hazards count only during RunState and outside invincibility. Returning false tells
        // G4Wuyun not to switch to its lightning visual.
        RunState mRunState = getCurrentState() as RunState;
        // 当无敌的时候就不处理
        if (mRunState == null || mRunState.IsInvincible()) return false;
        ChuDianState mChuDianState = new ChuDianState();
        // A three-point path: up and right, then back left of the start. ChuDianState walks it
        // over one second.
        mChuDianState.path = new Vector3[] { Self.position, Self.position + new Vector3(0.2f, 0.5f), Self.position + new Vector3(-0.5f, 0.2f) };
        ChangToState(mChuDianState);

        IdleObject.SetActive(false);
        DianObject.SetActive(true);

        // dianAnim is built once, on the first shock. Its event at 1 on the run clip swaps the
        // shock visual back to the idle one.
        if (dianAnim == null)
        {
            dianAnim = new SPAnimStateMgr(DianObject);
            dianAnim.RunStateAnimAdd(RunAnim, RunAnim);
            dianAnim[RunAnim].addStateEvent(1f, () =>
            {
                DianObject.SetActive(false);
                IdleObject.SetActive(true);
            });
        }
        return true;
    }
    /// <summary>
    /// 退出雾云触电
    /// </summary>
    void ExitWuyun()
    {
        DianObject.SetActive(false);
        IdleObject.SetActive(true);
        // This RunState keeps the default invincibleTime of 1, so the player stays
        // half-transparent and immune for a second after the shock.
        ChangToState(new RunState());
    }
    /// <summary>
    /// 检测到龙卷风
    /// </summary>
    public void HandleToLongjuanfeng()
    {
        RunState mRunState = getCurrentState() as RunState;
        // 当无敌的时候就不处理
        if (mRunState == null || mRunState.IsInvincible()) return;
        // 关闭触点
        HitCollider2D.SetActive(false);
        // The collider stays off for the whole tornado, so no other enemy can hit the player;
        // ExitLongjuanfeng turns it back on.
        ChangToState(new LongjuanfengState());
    }
    /// <summary>
    /// 龙卷风退出的时候的调用方法
    /// </summary>
    void ExitLongjuanfeng()
    {
        HitCollider2D.SetActive(true);
        // The player snaps back to the fixed play point but keeps its own z so draw order is
        // unchanged.
        Vector3 fPos = OriginalPosition.FixedPosition;
        fPos.z = Self.position.z;
        Self.position = fPos;
        ChangToState(new RunState());
    }

    /// <summary>
    /// 搜索老婆
    /// </summary>
    public void BeginToCatchWife()
    {
        // A catch can interrupt a shock or a tornado, so the visuals those states change are reset
        // here: the idle object comes back on, and the tornado's scale and spin are undone.
        if (getCurrentState() is ChuDianState)
        {
            DianObject.SetActive(false);
            IdleObject.SetActive(true);
        }
        if (getCurrentState() is LongjuanfengState)
        {
            Self.localScale = Vector3.one;
            Self.localEulerAngles = Vector3.zero;
        }
        HitCollider2D.SetActive(false);
        // m_AllSP is filled only once a RunState with invincibility has run. Alpha is forced to 1
        // in case a fade was in progress.
        if (m_AllSP != null) SCSpriteFadeIn.setSpriteRenderAlpha(m_AllSP, 1);
        ChangToState(new MaxSpeedCatchUpWife());
    }

    /// <summary>
    /// 运动状态
    /// </summary>
    protected class RunState : SCTouch2D.IBaseState<G4Player>
    {
        /// <summary>
        /// Set by touchMove and cleared at the end of each Execute, so the player steers toward the
        /// finger only on frames that received a drag.
        /// </summary>
        protected bool m_isTouch = false;
        protected Vector3 touchPosition;
        public float invincibleTime = 1;
        public override void Enter(SCTouch2D target)
        {
            base.Enter(target);
            // Steering starts from the fixed point until the first touch arrives.
            touchPosition = Target.OriginalPosition.FixedPosition;
        }
        public override void Execute(SCTouch2D target)
        {
            // While invincible the sprites stay at half alpha, and they return to full alpha on
            // the frame the timer crosses zero.
            if (invincibleTime > 0)
            {
                invincibleTime -= Time.deltaTime;
                // 为空 预防错误获取
                if (Target.m_AllSP == null) Target.m_AllSP = Target.mAnimator.GetComponentsInChildren<SpriteRenderer>();
                if (invincibleTime <= 0)
                {
                    SCSpriteFadeIn.setSpriteRenderAlpha(Target.m_AllSP, 1);
                }
                else
                {
                    SCSpriteFadeIn.setSpriteRenderAlpha(Target.m_AllSP, 0.5f);
                }
            }

            if (m_isTouch)
            {
                // A touched frame follows the finger at lerp scale 4. Otherwise the player drifts
                // at scale 1 toward the jittered point, which changes at most once per second.
                Target.FlyToPosition(touchPosition, 4);
            }
            else
            {
                touchPosition = Target.OriginalPosition.RandomPosition;
                Target.FlyToPosition(touchPosition, 1);
            }
            m_isTouch = false;
            Target.LoopStriveSpeed();
        }
        public override bool touchMove(Vector3 t)
        {
            // 删除引导
            G4Manager.Single.DestroyFirstGuidelines();
            m_isTouch = true;
            touchPosition = t;
            return base.touchMove(t);
        }
        public bool IsInvincible() { return invincibleTime > 0; }
    }

    /// <summary>
    /// 飞行前进
    /// </summary>
    protected class BeginToFlyForward : SCTouch2D.IBaseState<G4Player>
    {
        Vector3 init;
        Vector3 offset;
        float time;
        public override void Enter(SCTouch2D target)
        {
            base.Enter(target);
            init = Target.Position;
            // The init terms cancel, leaving a fixed offset of 5 units to the right.
            offset = init + Vector3.right * 5 - init;
            time = 0;
            Target.setAnimSpeed(1);
        }
        public override void Execute(SCTouch2D target)
        {
            // Time rises 0.3 per second, so the curve is sampled over about 3.3 seconds.
            time += Time.deltaTime * 0.3f;
            Target.Position = init + offset * Target.firstFlightCurve.Evaluate(time);
            if (time > 1)
            {
                Target.setAnimSpeed(0);
                // This runs on every frame after time passes 1 until the state is replaced, which
                // FirstLaterDelayFlight does on that same call.
                Target.FirstLaterDelayFlight();
            }
        }
    }
    /// <summary>
    /// 初次进入游戏先移动到有效点，再追赶雄性
    /// </summary>
    protected class BeginToFlyLater : SCTouch2D.IBaseState<G4Player>
    {
        int state;
        public override void Enter(SCTouch2D target)
        {
            base.Enter(target);
            state = 0;
        }
        public override void Execute(SCTouch2D target)
        {
            switch (state)
            {
                case 0:
                    Target.FlyToPosition(Target.OriginalPosition.FixedPosition, 2);
                    // The guide is shown once, when the player first comes within 0.02 of the
                    // fixed point. Stage 1 has no exit; the state lasts until PlayGameIng replaces
                    // it.
                    if (Target.Distance2D(Target.OriginalPosition.FixedPosition) < 0.02f)
                    {
                        G4Manager.Single.GameFirstGuidelines();
                        state = 1;
                    }
                    break;
                case 1:// 前往
                    Target.FlyToPosition(Target.OriginalPosition.RandomPosition, 1);
                    break;
            }
        }
    }

    /// <summary>
    /// 合适雾云触电
    /// </summary>
    protected class ChuDianState : SCTouch2D.IBaseState<G4Player>
    {
        public Vector3[] path;
        float time;
        public override void Enter(SCTouch2D target)
        {
            base.Enter(target);
            // 音效雄性蚂蚁被电到
            IWSound.feixing_mayi_beidian();
        }
        public override void Execute(SCTouch2D target)
        {
            time += Time.deltaTime;
            // time is clamped, so the position stops at the last path point while time runs past
            // 1, and on that frame ExitWuyun returns to RunState.
            Target.Self.position = iTween.PointOnPath(path, Mathf.Clamp01(time));
            if (time > 1)
            {
                Target.ExitWuyun();
            }
        }
    }
    /// <summary>
    /// 被龙卷风吸
    /// </summary>
    protected class LongjuanfengState : SCTouch2D.IBaseState<G4Player>
    {
        public Vector3[] path;
        int state;
        float time;
        float width;
        float height;
        public override void Enter(SCTouch2D target)
        {
            base.Enter(target);
            width = G4Manager.Single.HalfScreenWidth();
            height = G4Manager.Single.HalfScreenHeight();
            Vector3 beginPosition = Target.Self.position;
            // The last point is 2 units beyond the value from HalfScreenWidth at height 1.5, so
            // the player is carried off the right side.
            path = new Vector3[] { beginPosition, beginPosition + new Vector3(2, 1), new Vector3(width + 2, 1.5f) };
            // 音效蜜蜂被龙卷风吸
            IWSound.feixing_mayi_beichuipao();
        }
        public override void Execute(SCTouch2D target)
        {
            switch (state)
            {
                case 0:
                    // Stage 0 takes half a second, stage 1 waits half a second, stage 2 sweeps
                    // back across for one second, stage 3 waits one second, and stage 4 exits.
                    time += Time.deltaTime * 2;
                    Target.Self.position = iTween.PointOnPath(path, Mathf.Clamp01(time));
                    if (time > 1)
                    {
                        state = 1;
                        time = 0;
                    }
                    break;
                case 1:
                    time += Time.deltaTime;
                    if (time > 0.5f)
                    {
                        state = 2;
                        time = 0;
                        path = new Vector3[] { new Vector3(width + 2, -height + 0.5f), new Vector3(-1, -1), new Vector3(-width - 2, height) };
                    }
                    break;
                case 2:
                    time += Time.deltaTime;
                    Target.Self.Rotate(Vector3.forward * Time.deltaTime * 630);
                    Target.Self.position = iTween.PointOnPath(path, Mathf.Clamp01(time));
                    // Scale shrinks from 2.5 to 0 as time goes from 0 to 1, with x negated so the
                    // sprite is mirrored. Combined with the 630 degrees-per-second spin, this
                    // sweeps it away.
                    Target.Self.localScale = (1 - Mathf.Clamp01(time)) * 2.5f * new Vector3(-1, 1, 1);

                    if (time > 1)
                    {
                        state = 3;
                        time = 0;
                        // Scale and rotation are reset before the pause so the player reappears
                        // normally in ExitLongjuanfeng.
                        Target.Self.localScale = Vector3.one;
                        Target.Self.localEulerAngles = Vector3.zero;
                    }
                    break;
                case 3:
                    time += Time.deltaTime;
                    if (time > 1)
                    {
                        state = 4;
                        time = 0;
                    }
                    break;
                case 4:
                    Target.ExitLongjuanfeng();
                    break;
            }
        }
    }
    /// <summary>
    /// 最大速度追赶雄性
    /// </summary>
    protected class MaxSpeedCatchUpWife : SCTouch2D.IBaseState<G4Player>
    {
        int state;
        public override void Enter(SCTouch2D target)
        {
            base.Enter(target);
            Target.setAnimSpeed(1);
        }
        public override void Execute(SCTouch2D target)
        {
            switch (state)
            {
                case 0:
                    Target.FlyToPosition(Target.OriginalPosition.FixedPosition, 1);
                    if (Target.Distance2D(Target.OriginalPosition.FixedPosition) < 0.05f)
                    {
                        // Stage 1 lasts exactly one frame, so OnPointBoyRunAfterGirl fires once.
                        state = 1;
                    }
                    break;
                case 1://告诉雄性 必须有个事件
                    G4Manager.Single.OnPointBoyRunAfterGirl();
                    state = 2;
                    break;
                case 2://追赶
                    // Screen clamping is off so the player can leave the LimitedRight bound. The
                    // first frame with x above -1 ends the chase and triggers the heart sequence.
                    Target.FlyToPosition(new Vector3(0, 0, 0), 0.35f, false);
                    if(Target.Self.position.x > -1)
                    {
                        Target.setAnimSpeed(0);
                        Target.ChangToState(new CompleteState());

                        // 跳转到第二场景
                        G4Manager.Single.OnPointHeart();
                    }
                    break;
            }
        }
    }
}
