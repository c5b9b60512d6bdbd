/*
 * An ant whose four clips are registered together. When the idle2 clip reaches 2.95, the ant
 * switches to walking.
 */
using UnityEngine;

/// <summary>
/// 蚂蚁involve 引入
/// </summary>
public class GL06Ant : AntBase
{
    const string IDLE1 = "idle1";
    const string IDLE2 = "idle2";
    const string RUN = "run";
    const string WALK = "walk";

    public Animator m_SelfAnimation; // 动画

    SPAnimStateMgr runAnim;
    protected override void Start()
    {
        base.Start();
        runAnim = new SPAnimStateMgr(m_SelfAnimation);
        runAnim.RunStateAnimAdd(new string[] { IDLE1, IDLE2, RUN, WALK }, 0);
        runAnim[IDLE2].addStateEvent(2.95f, () =>
        {
            runAnim[WALK].Play();
        });
    }
}
