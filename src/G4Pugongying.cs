/*
 * A dandelion enemy. On its first hit by the player it plays its run clip, stops its own state
 * machine and plays a sound; the clip's event at 1 removes it through G4Manager.
 */
using UnityEngine;

/// <summary>
/// 蒲公英
/// </summary>
public class G4Pugongying : G4Enemy
{
    /// <summary>
    /// 静止待机
    /// </summary>
    const string IDLE = "idle";
    /// <summary>
    /// 运动
    /// </summary>
    const string RUNS = "run";
    /// <summary>
    /// 动画
    /// </summary>
    public Animator mAniamtor;
    /// <summary>
    /// 飞舞动画
    /// </summary>
    SPAnimStateMgr runAnim;
    protected override void Start()
    {
        base.Start();
        runAnim = new SPAnimStateMgr(mAniamtor);

        runAnim.RunStateAnimAdd(IDLE, IDLE);
        runAnim.RunStateAnimAdd(RUNS, RUNS);

        runAnim[RUNS].addStateEvent(1, () => {
            G4Manager.Single.RemoveOneEnemy(this); // 非常危险
        });
    }
    protected override void OnHitPlayer(Collider2D player)
    {
        // Further hits while the run clip plays are ignored, so the sound and the removal event
        // are not restarted.
        if (!runAnim[RUNS].IsRunning())
        {
            runAnim[RUNS].Play();
            ChangToState(null);
            IWSound.feixing_pugongying_pengchu();
        }
    }
}
