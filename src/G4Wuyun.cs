/*
 * A fog cloud enemy. When the player touches it while the idle visual shows, it asks the player to
 * take a shock. Only if the player accepts does it switch to its lightning visual, whose clip
 * event at 1 switches back to idle.
 */
using UnityEngine;

public class G4Wuyun : G4Enemy
{
    const string RUN = "run";
    public GameObject IdleObject;
    public GameObject LightningObject;

    SPAnimStateMgr runAnim;

    /// <summary>
    /// 转换为闪电
    /// </summary>
    void TransferLightning()
    {
        LightningObject.SetActive(true);
        if (runAnim == null)
        {
            // Built on the first strike only, so the returning event is registered once.
            runAnim = new SPAnimStateMgr(LightningObject);
            runAnim.RunStateAnimAdd(RUN, RUN);
            runAnim[RUN].addStateEvent(1f, () =>
            {
                TransferIdle();
            });
        }
        IdleObject.SetActive(false);
    }
    /// <summary>
    /// 转换为闲置
    /// </summary>
    void TransferIdle()
    {
        LightningObject.SetActive(false);
        IdleObject.SetActive(true);
    }

    bool IsIdleObject() { return IdleObject.activeSelf; }
    protected override void OnHitPlayer(Collider2D player)
    {
        // The idle check keeps a cloud that is still flashing from shocking again.
        if (IsIdleObject() && G4Manager.Single.m_Player.HandleToWuyun())
        {
            TransferLightning();
        }
    }
}
