/*
 * A feeding progress bar pinned near the left screen edge. RunState maps the manager's completion
 * value onto the bar's x each frame. The LV201 event fills the bar and switches to OutState, which
 * slides the panel left and then stops the state machine. The listener is added in OnEnable and
 * removed in OnDisable so it is attached only while the UI is active.
 */
using UnityEngine;

/// <summary>
/// 进食的界面
/// </summary>
public class GL06EatUI : AntBase
{
    /// <summary>
    /// 进度
    /// </summary>
    public Transform m_Process;

    float min_value = -1.5f;
    float max_value = 1.5f;

    protected override void Start()
    {
        base.Start();
        // The half-width of an orthographic view is aspect times orthographicSize. For size 5 and
        // aspect 16/9 that is about 8.89, which puts the bar at x ≈ -8.49.
        float xright = Camera.main.aspect * Camera.main.orthographicSize;

        Self.position = new Vector3(-xright + 0.4f, 0, -5);
        MainFSM.ChangeState(new RunState());
    }


    protected override void OnEnable()
    {
        base.OnEnable();
        IWGameEventMgr.Instance.AddListener(IWGameEvents.LV201, OnEventGameCompleteBefore);
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        IWGameEventMgr.Instance.RemoveListener(IWGameEvents.LV201, OnEventGameCompleteBefore);
    }

    /// <summary>
    /// 当游戏收集完成的时候调用
    /// </summary>
    void OnEventGameCompleteBefore(IWGameEvent T)
    {
        m_Process.localPosition = new Vector3(max_value, 0, 0);
        MainFSM.ChangeState(new OutState());
    }

    /// <summary>
    /// 普通状态下设置进度条
    /// </summary>
    protected class RunState : BaseState<GL06EatUI>
    {
        public override void Execute(SCTouchObject target)
        {
            float v = Mathf.Clamp01(GL06Manager.Single.getCompleteProcess());
            // Progress 0 maps to -1.5, 1 maps to 1.5, and 0.5 maps to 0.
            Target.m_Process.localPosition = new Vector3(Target.min_value + v * (Target.max_value - Target.min_value), 0, 0);
        }
    }
    /// <summary>
    /// 退出界面
    /// </summary>
    protected class OutState : BaseState<GL06EatUI>
    {
        Vector3 Pre;
        float time;
        public override void Enter(SCTouchObject target)
        {
            Pre = Target.Self.position;
        }
        public override void Execute(SCTouchObject target)
        {
            time += Time.deltaTime * 2;
            // The panel moves one unit left over half a second. Once time passes 1 the state
            // machine is cleared, which ends the update.
            Target.Self.position = Pre + Vector3.left * Mathf.Clamp01(time);
            if (time > 1)
            {
                // 结束跑
                Target.MainFSM.ChangeState(null);
            }
        }
    }
}
