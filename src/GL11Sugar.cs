/*
 * A sweet that, when caught, adds one to the count, marks itself hit and plays the catch sound
 * plus a cheer chosen with odds 1/2, 1/4 and 1/4.
 */
using UnityEngine;

public class GL11Sugar : GL11Prop
{
    protected override void AtHitPlayer(Collision2D collision)
    {
        base.AtHitPlayer(collision);
        IWGameEventMgr.Instance.Broadcast(GameEventKey.KEY_ADDONECOIN);

        m_STATE = STATE.HIT;
        IWSound.JDX_jiedaotan();
        if (Random.value > 0.5f) IWSound.JDX_yuyin_huanle1();
        else if (Random.value > 0.5f) IWSound.JDX_yuyin_huanle2();
        else IWSound.JDX_yuyin_huanle3();
    }
}
