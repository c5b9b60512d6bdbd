/*
 * Explosion effect timed by its run animation. Warning sounds play at 0.02, 0.17 and 0.34, the
 * blast sound and EVENT_UNITY_SHAKE come at 0.37, and the effect is removed through GL11Manager at
 * 1.0. Start registers all of these and also broadcasts EVENT_CLOSE_OPTION.
 */
using UnityEngine;

public class GL11BombEffect : AntBase
{
    public Animator mSelfAnimator;

	SPAnimStateMgr runAnim;

	protected override void Start ()
	{
		base.Start ();
		

		runAnim = new SPAnimStateMgr (mSelfAnimator);

		runAnim.RunStateAnimAdd (new string[]{ A_RUN }, 0);
		runAnim [A_RUN].addStateEvent (0.37f, AtBeginBombBefore, false);
		runAnim [A_RUN].addStateEvent (1.0f, () => 
        {
			GL11Manager.Single.OnDestroyEffect (this);
		}, false);

		float[] times = new float[]{ 0.02f, 0.17f, 0.34f };
		foreach (float t in times) {
			runAnim [A_RUN].addStateEvent (t, BombOnceTwinkle, false);
		}


		IWGameEventMgr.Instance.Broadcast (GL11EventDefine.EVENT_CLOSE_OPTION);
	}


	void AtBeginBombBefore()
	{
        IWSound.JDX_zadan_baozha();
		IWGameEventMgr.Instance.Broadcast (GL11EventDefine.EVENT_UNITY_SHAKE);
	}

	void BombOnceTwinkle()
	{
        IWSound.JDX_zadan_jijiangbaozha();
    }
}
