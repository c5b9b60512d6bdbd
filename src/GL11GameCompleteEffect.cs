/*
 * Plays the end-of-game reveal. When the game-complete event arrives it plays a sound and puts
 * this object's state machine into RunState, which shows the mask and grows the role along the
 * curve before clearing the state.
 */
using UnityEngine;

public class GL11GameCompleteEffect : AntBase
{
    public AnimationCurve mCurver;
    public GameObject m_Mask;
    public Transform m_Role;

    protected override void OnEnable()
    {
        base.OnEnable();
        IWGameEventMgr.Instance.AddListener(GameEventKey.KEY_GAMECOMPLETE, OnEventGameComplete);
    }
    protected override void OnDisable()
    {
        base.OnDisable();
        IWGameEventMgr.Instance.RemoveListener(GameEventKey.KEY_GAMECOMPLETE, OnEventGameComplete);
    }
    void OnEventGameComplete(IWGameEvent T)
    {
        IWSound.JDX_mayi_tanchu();
        MainFSM.ChangeState(new RunState());
    }

    protected class RunState : SCTouchObject.BaseState<GL11GameCompleteEffect>
    {
        float time = 0;
        public override void Enter(SCTouchObject target)
        {
            Target.m_Mask.SetActive(true);
        }
        public override void Execute(SCTouchObject target)
        {
            // The 1.5 factor makes time pass 1 after about 0.67 s. The clamp keeps the curve input
            // within 0..1, so the frame that overshoots still samples the curve's end before the
            // state is cleared.
            time += Time.deltaTime * 1.5f;
            Target.m_Role.localScale = Vector3.one * Target.mCurver.Evaluate(Mathf.Clamp01(time) );
            if (time > 1)
            {
                Target.MainFSM.ChangeState(null);
            }
        }
    }
}
