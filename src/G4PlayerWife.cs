/*
 * The partner character, which G4Player chases. It starts around (8, -0.55) with a 0.1 jitter.
 * InitGameToFly accelerates it rightward until x passes 7.3, after which RunState hovers it near
 * that point and sets its animation speed from the player's chaseSpeed. OnPointOfBackward moves it
 * toward the origin until x drops below 1, then marks it complete and triggers the heart sequence.
 */
using UnityEngine;

public class G4PlayerWife : G4Role
{
    /// <summary>
    /// 蜜蜂控制动画
    /// </summary>
    public Animator mAnimator;
    /// <summary>
    /// 速度曲线
    /// </summary>
    public AnimationCurve mCurve;

    /// <summary>
    /// 当前的速度
    /// </summary>
    float Speed = 0;
    /// <summary>
    /// 期望速度
    /// </summary>
    float DesSpeed = 0.05f;
    /// <summary>
    /// 最大的速度
    /// </summary>
    float MaxSpeed = 0.1f;

    protected override void Start()
    {
        OriginalPosition = new RandomPositionTime(new Vector3(8, -0.55f), 0.1f);
    }


    public void InitGameToFly()
    {
        ChangToState(new BeginToFlyForward());
    }

    /// <summary>
    /// 当回到原位的时候
    /// </summary>
    public void OnPointOfBackward()
    {
        ChangToState(new BackwardState());
    }

    public override void setAnimSpeed(float t)
    {
        if (t < 0) t = -t;
        mAnimator.SetFloat("speed", t);
    }

    /// <summary>
    /// 从速度获取动画
    /// </summary>
    public void FlyFromSpeed()
    {
        // Speed eases toward DesSpeed at a rate of 2 per second and never exceeds MaxSpeed.
        // Dividing by MaxSpeed gives animation speed 1 at the cap: 0.1 / 0.1 = 1.
        Speed = Mathf.Clamp(Mathf.Lerp(Speed, DesSpeed, Time.deltaTime * 2), -MaxSpeed, MaxSpeed);
        Self.Translate(Vector3.right * Speed);
        setAnimSpeed(Speed / MaxSpeed);
    }


    /// <summary>
    /// 转身
    /// </summary>
    public void TurnBack()
    {
        Vector3 scale = Self.localScale;
        // The x scale is forced negative whatever its current sign, so calling this twice still
        // faces the same way.
        scale.x = -Mathf.Abs(scale.x);
        Self.localScale = scale;
    }

    /// <summary>
    /// 基本的追赶状态
    /// </summary>
    protected class RunState : SCTouch2D.IBaseState<G4PlayerWife>
    {
        public override void Enter(SCTouch2D target)
        {
            base.Enter(target);
            // 等待翻转
            Target.setAnimSpeed(0);
        }
        public override void Execute(SCTouch2D target)
        {
            Target.FlyToPosition(Target.OriginalPosition.RandomPosition, 1f, false);
            Target.setAnimSpeed(G4Manager.Single.Data.chaseSpeed);
        }
    }
    /// <summary>
    /// 飞行前进进入
    /// </summary>
    protected class BeginToFlyForward : SCTouch2D.IBaseState<G4PlayerWife>
    {
        public override void Execute(SCTouch2D target)
        {
            // DesSpeed 0.2 is above MaxSpeed 0.1, so the clamp settles the speed at 0.1 units per
            // frame.
            Target.DesSpeed = 0.2f;
            Target.FlyFromSpeed();
            if(Target.Position.x > 7.3f)
            {
                Target.ChangToState(new RunState());
            }
        }
    }
    /// <summary>
    /// 雄性后退
    /// </summary>
    protected class BackwardState : SCTouch2D.IBaseState<G4PlayerWife>
    {
        Vector3 des = new Vector3(0, 0, 0);
        public override void Execute(SCTouch2D target)
        {
            Target.FlyToPosition(des, 0.4f, false);
            if(Target.Self.position.x < 1)
            {
                // 设置为静止
                Target.setAnimSpeed(0);
                Target.ChangToState(new CompleteState());

                // 跳转到第二场景
                G4Manager.Single.OnPointHeart();
            }
        }
    }
}
