/*
 * Base for a falling item. BeginToPlay gives it a random downward speed of 2 to 3 and a random
 * spin, and collisions sort it by the other object's name into caught, landed or touched the
 * basket wall. The manager removes it when it drops below y = -5 or when its landing animation
 * reaches its end.
 */
using UnityEngine;

public class GL11Prop : AntTouchBase
{
    private const string RUNS = "run";
    SPAnimStateMgr runAnim;

    public enum STATE
    {
        FALL, HIT, LOSE
    }
    /// <summary>
    /// Defaults to FALL; GL11Sugar sets HIT on a catch, and IsHitComplete and the manager's checks
    /// read it.
    /// </summary>
    protected STATE m_STATE;

    protected float FallSpeedMin=2f, FallSpeedMax=3f;

    public bool IsHitComplete()
    {
        return STATE.HIT == m_STATE;
    }

    //------------------------------//
    // MonoBehaviour
    //------------------------------//
    protected override void Start()
    {
        base.Start();
        runAnim = new SPAnimStateMgr(this.gameObject);
        runAnim.RunStateAnimAdd(new string[] { RUNS }, 0);
        // At the end of the landing animation the prop is removed from the manager's list and
        // destroyed.
        runAnim[RUNS].addStateEvent(1f, () =>
        {
            GL11Manager.Single.OnDestroyProp(this);
        }, false);
    }
    public void BeginToPlay()
    {
        ChangToState(new RunState());
    }
    void OnCollisionEnter2D(Collision2D collision)
    {
        // Each name is tested on its own, so every match runs its handler.
        if ("BecomeStatic" == collision.gameObject.name)
        {//落到篮子
            AtHitPlayer(collision);
        }
        if ("GroundCollision" == collision.gameObject.name)
        {//落到地面
            AtHitGround(collision);
        }
        if ("Basket" == collision.gameObject.name)
        {//碰到篮子壁上
            AtHitEdge(collision);
        }
    }

    protected virtual void AtHitEdge(Collision2D collision)
    {
        // Contact with the basket wall sets the gravity scale to 1.
        rigidbody2D.gravityScale = 1;
    }
    protected virtual void AtHitPlayer(Collision2D collision)
    {
        // A catch turns off the collider, makes the body kinematic and parents the prop to the
        // object it touched, so it rides along with it.
        collider2D.enabled = false;
        rigidbody2D.isKinematic = true;
        transform.parent = collision.transform;
    }
    protected virtual void AtHitGround(Collision2D collision)
    {
        this.Self.localEulerAngles = Vector3.zero;
        rigidbody2D.isKinematic = true;
        this.collider2D.enabled = false;

        runAnim[RUNS].Play();
    }

    //------------------------------//
    // 子状态
    //------------------------------//
    protected class RunState : SCTouch2D.IBaseState<GL11Prop>
    {
        /// <summary>
        /// Drawn when the state is created and used as the spin in degrees per second.
        /// </summary>
        float angle = Random.Range(-360f, 360f);
        public override void Enter(SCTouch2D target)
        {
            base.Enter(target);
            Rigidbody2D rigi = Target.rigidbody2D;
            // Negative y, so the prop moves 2 to 3 units per second downward.
            rigi.velocity = Vector2.up * (Random.Range(Target.FallSpeedMin, Target.FallSpeedMax) * -1);
            rigi.angularVelocity = angle;
        }
        public override void Execute(SCTouch2D target)
        {
            if (Target.Self.position.y < -5)
            {
                GL11Manager.Single.OnDestroyProp(Target);
            }
        }
    }
    protected class IdleState : SCTouch2D.IBaseState<GL11Prop>
    {

    }
}
