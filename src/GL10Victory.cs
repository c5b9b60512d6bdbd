/*
 * Victory pop-up. On EVENT_VICTORY_COMPLETE it shows the backdrop and actor, pins the actor to the
 * bottom of the view and grows it from zero to its authored scale through RunState. It then stops
 * the state machine, calls the full-screen effect holder and plays the celebration sound.
 */
using UnityEngine;

public class GL10Victory : AntBase {


	public GameObject m_black, m_actor;
	public AnimationCurve mCurver;


	protected class RunState : SCTouchObject.BaseState<GL10Victory>
	{
		float time;
		public Vector3 TargetScale;
		public override void Execute (SCTouchObject target)
		{
			// Rate 1.5 makes the grow take about 0.67 s.
			time += Time.deltaTime * 1.5f;
			Target.m_actor.transform.localScale = TargetScale * Target.mCurver.Evaluate(Mathf.Clamp01(time));

			if(time>1)
			{
				Target.MainFSM.ChangeState(null);
				IWGameFullScreenEffect.Holder(-1f, null);

                IWSound.gedou_qingzhu();
			}
		}
	}






    protected override void OnEnable ()
    {
		base.OnEnable ();
        IWGameEventMgr.Instance.AddListener(GL10EventDefine.EVENT_VICTORY_COMPLETE, OnEventWinComplete);
    }

    protected override void OnDisable ()
    {
		base.OnDisable ();
        IWGameEventMgr.Instance.RemoveListener(GL10EventDefine.EVENT_VICTORY_COMPLETE, OnEventWinComplete);
    }


    protected override void Start ()
    {
		base.Start ();
		m_black.SetActive(false);
		m_actor.SetActive(false);
    }

    void OnEventWinComplete(IWGameEvent T)
    {
		m_black.SetActive(true);
		m_actor.SetActive(true);

        // The current scale becomes the target, so it must be read before the scale is zeroed
        // below.
        var targetScale = m_actor.transform.localScale;

		float size = Camera.main.orthographicSize;
		var p = m_actor.transform.position;
		p.y = -size;
		m_actor.transform.position = p;

        float aspect = Camera.main.aspect;
        // Screens wider than 3:2 shrink the actor: 16:9 (about 1.78) scales it by 1.5/1.78 ≈ 0.84.
        if(aspect > 1.5f)
			targetScale *= 1.5f/aspect;

		m_actor.transform.localScale = Vector3.zero;
		
		Self.position = new Vector3(0,0,Self.position.z);

		RunState state = new RunState();
		state.TargetScale = targetScale;
		MainFSM.ChangeState(state);
    }
}
