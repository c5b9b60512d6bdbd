/*
 * A food item that appears at a point with a half-second grow along the curve, slides down at 4.5
 * units per second after the game-complete event, and stops when the reset event clears its state.
 */
using UnityEngine;

public class GL12Food : AntBase
{
    public enum FoodType
    {
        SUGGER, FRUIT
    }
    public AnimationCurve mCurver;
    public FoodType m_Type;

    public void OnShowFood(Vector3 p)
    {
        if (!this.gameObject.activeSelf)
        {
            this.gameObject.SetActive(true);
        }
        Self.position = p;
        // Scale starts from the curve at 0 before the state runs, so the first frame shows the
        // curve's starting size.
        ScaleFromCurver(0);
        MainFSM.ChangeState(new ShowState());
    }

    void ScaleFromCurver(float p)
    {
        Self.localScale = Vector3.one * mCurver.Evaluate(p);
    }

    protected class ShowState : SCTouchObject.BaseState<GL12Food>
    {
        float time;
        public override void Execute(SCTouchObject target)
        {
            // At double speed the curve input reaches 1 after half a second; the clamp keeps it
            // within the curve's 0..1 range.
            time += Time.deltaTime * 2;
            Target.ScaleFromCurver(Mathf.Clamp01(time));
            if (time > 1)
            {
                Target.MainFSM.ChangeState(null);
            }
        }
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        IWGameEventMgr.Instance.AddListener(GameEventKey.KEY_GAMECOMPLETE, OnEventWrongLater);
        IWGameEventMgr.Instance.AddListener(GameEventKey.KEY_RESETGAME, OnEventResetGame);
    }
    protected override void OnDisable()
    {
        base.OnDisable();
        IWGameEventMgr.Instance.RemoveListener(GameEventKey.KEY_GAMECOMPLETE, OnEventWrongLater);
        IWGameEventMgr.Instance.RemoveListener(GameEventKey.KEY_RESETGAME, OnEventResetGame);
    }

    protected virtual void OnEventWrongLater(IWGameEvent T)
    {
        MainFSM.ChangeState(new DownState());
    }
    protected virtual void OnEventResetGame(IWGameEvent T)
    {
        // Only stops the fall; the position is not restored.
        MainFSM.ChangeState(null);
    }

    protected class DownState : SCTouchObject.BaseState<GL12Food>
    {
        public float speed = 4.5f;
        public override void Execute(SCTouchObject target)
        {
            Target.Self.position += Vector3.down * Time.deltaTime * speed;
        }
    }
}
