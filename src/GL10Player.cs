/*
 * Base for both fighters; mRoleType mirrors the fall and water positions, to the right for AI and
 * to the left for the player. The start and game-over hooks are empty virtuals for subclasses. The
 * water event resets every listening fighter, not only the one that fell. Idle cycles IdleSprites
 * every 0.1 seconds and calls OnUpdateIdle each frame. Hitting and being hit hold a sprite for
 * 0.25 seconds, then return to idle. The lose state follows a three-point path while fading, then
 * broadcasts the water point and role, which GL10Manager turns into a splash.
 */
using UnityEngine;

public class GL10Player : AntTouchBase
{
    protected enum SpriteState
    {
        /// <summary>
        /// These values index Normals, so Normals needs at least three sprites.
        /// </summary>
        Normal = 0, Hit, Lose
    }

    public SpriteRenderer mSpriteRender;
    public Sprite[] Normals;

    public GL10Manager.ROLE_TYPE mRoleType;

    public GL10_Fight m_Fight;

    protected override void OnEnable()
    {
        base.OnEnable();
        IWGameEventMgr.Instance.AddListener(MyEventType.EVENT_SDM_GAME_START, this.OnStartTextData);
        IWGameEventMgr.Instance.AddListener(MyEventType.EVENT_SDM_FIGHT_START, this.OnStartToPlay);
        IWGameEventMgr.Instance.AddListener(MyEventType.EVENT_SDM_GAME_OVER, this.OnRoleLose);
        IWGameEventMgr.Instance.AddListener(MyEventType.EVENT_SDM_FIGHT_WATER_EFFECT, this.OnWaterEvent);
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        IWGameEventMgr.Instance.RemoveListener(MyEventType.EVENT_SDM_GAME_START, this.OnStartTextData);
        IWGameEventMgr.Instance.RemoveListener(MyEventType.EVENT_SDM_FIGHT_START, this.OnStartToPlay);
        IWGameEventMgr.Instance.RemoveListener(MyEventType.EVENT_SDM_GAME_OVER, this.OnRoleLose);
        IWGameEventMgr.Instance.RemoveListener(MyEventType.EVENT_SDM_FIGHT_WATER_EFFECT, this.OnWaterEvent);
    }
    protected virtual void OnStartTextData(IWGameEvent T) { }
    protected virtual void OnStartToPlay(IWGameEvent T) { }
    protected virtual void OnRoleLose(IWGameEvent T) { }

    protected virtual void OnWaterEvent(IWGameEvent T)
    {
        ChangToSprite(SpriteState.Normal);
        ChangToState(new BaseState());
    }


    protected Vector3[] getLosePath()
    {
        // For an AI at (0,1,0) the path is (0,1,0), (3,0.5,0), (3.5,-1,0); the player gets the
        // negated x values.
        float side = mRoleType == GL10Manager.ROLE_TYPE.AI ? 1 : -1;
        Vector3 Spot = Self.position;
        return new Vector3[] { Spot,
            new Vector3(3 * side,0.5f,Spot.z),
            new Vector3(3.5f*side,-1,Spot.z) };
    }

    protected Vector3 getWaterPoint()
    {
        float side = mRoleType == GL10Manager.ROLE_TYPE.AI ? 1 : -1;
        // The fall ends at (3.7,-2,0) for the AI and (-3.7,-2,0) for the player, whatever the
        // start position.
        return new Vector3(3.7f * side, -2f, 0f);
    }

    protected void SetAlpha(float p)
    {
        Color c = mSpriteRender.color;
        c.a = Mathf.Clamp01(p);
        mSpriteRender.color = c;
    }

    protected void ChangToSprite(SpriteState state)
    {
        mSpriteRender.sprite = Normals[(int)state];
    }

    protected void ChangToLoseWater()
    {

        ChangToSprite(SpriteState.Lose);
        var state = new LoseWaterState();
        state.losePath = getLosePath();
        state.SP = this.mSpriteRender;
        this.ChangToState(state);
    }

    protected class LoseWaterState : SCTouch2D.IBaseState<GL10Player>
    {
        float time = 0;
        public SpriteRenderer SP;
        public Vector3[] losePath;

        public override void Enter(SCTouch2D target)
        {
            base.Enter(target);
            IWSound.gedou_mayi_diaoluo();
        }
        public override void Execute(SCTouch2D target)
        {
            // The rate of 0.75 makes the fall take about 1.33 seconds.
            time += (Time.deltaTime * 0.75f);
            Target.Self.position = iTween.PointOnPath(losePath, Mathf.Clamp01(time));
            SetAlpha();
            if (time > 1)
            {
                // The state is cleared first so Execute stops and the water event is broadcast
                // only once.
                Target.ChangToState(null);
                IWGameEventMgr.Instance.Broadcast(
                    MyEventType.EVENT_SDM_FIGHT_WATER_EFFECT, 
                    Target.getWaterPoint(),
                    Target.mRoleType);
            }
        }
        void SetAlpha()
        {
            var c = this.SP.color;
            // Alpha falls as time rises, so the fighter is fully transparent when it reaches the
            // water.
            c.a = Mathf.Clamp01(1 - time);
            this.SP.color = c;
        }
    }



    public Sprite[] IdleSprites;

    protected class IdleAnimationState : SCTouch2D.IBaseState<GL10Player>
    {
        float time = 0;
        int Point = 0;
        public override void Execute(SCTouch2D target)
        {
            time += Time.deltaTime;
            if (time > 0.1f)
            {
                time = 0;
                // Point advances before use, so the first frame shown is index 1; IdleSprites must
                // not be empty or the modulo fails.
                Point = (++Point) % Target.IdleSprites.Length;
                Target.mSpriteRender.sprite = Target.IdleSprites[Point];
            }
            Target.OnUpdateIdle();
        }
    }

    protected virtual void OnUpdateIdle() { }

    public bool IsIdleState()
    {
        // Idle is detected by the type of the current state, so any fresh IdleAnimationState
        // counts.
        return getCurrentState() is IdleAnimationState;
    }

    public void OnIdle()
    {
        ChangToSprite(SpriteState.Normal);
        ChangToState(new IdleAnimationState());
    }

    public void OnHitting()
    {
        ChangToSprite(SpriteState.Hit);
        ChangToState(new HitingState());
    }
    public void OnBeingHit()
    {
        // Being hit shows the Lose sprite but uses the same 0.25-second HitingState as hitting.
        ChangToSprite(SpriteState.Lose);
        ChangToState(new HitingState());
    }
    protected class HitingState : SCTouch2D.IBaseState<GL10Player>
    {
        float time = 0;
        public override void Enter(SCTouch2D target)
        {
            base.Enter(target);
        }
        public override void Execute(SCTouch2D target)
        {
            time += Time.deltaTime;
            if (time > 0.25f)
            {
                Target.ChangToState(new IdleAnimationState());
            }
        }
    }

}
