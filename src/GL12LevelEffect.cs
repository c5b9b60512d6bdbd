/*
 * Plays the closing effect. On ACTION_ENTER_BEFORE_LAST it moves near the bottom of the view and
 * grows along mCurver in ScaleState. It then unfreezes the two animators, and their idle state's
 * callback broadcasts ACTION_ENTER_LAST.
 */
using UnityEngine;

public class GL12LevelEffect : AntBase 
{

	public AnimationCurve mCurver;
	public Animator mBoy;
	public Animator mGirl;

	SPAnimStateMgr runAnimBoy;
	SPAnimStateMgr runAnimGirl;

	protected override void Start ()
	{
		base.Start();
		runAnimBoy = new SPAnimStateMgr(mBoy);
		runAnimGirl = new SPAnimStateMgr(mGirl);

		runAnimBoy.RunStateAnimAdd(new string[]{A_IDLE, A_RUN});
		runAnimGirl.RunStateAnimAdd(new string[]{A_IDLE, A_RUN});

		runAnimBoy[A_IDLE].addStateEvent(1f, () => {
			IWGameEventMgr.Instance.Broadcast(EVENT_CODE.ACTION_ENTER_LAST);
		}, false);

		// Freezes both animators until ScaleState ends; it must come after the two constructions
		// above, which the setter uses.
		Speed = 0;
	}

	protected override void OnEnable ()
	{
		base.OnEnable ();
		IWGameEventMgr.Instance.AddListener(EVENT_CODE.ACTION_ENTER_BEFORE_LAST, OnEventGameCompleteBefore);
	}
	
	protected override void OnDisable ()
	{
		base.OnDisable ();
		IWGameEventMgr.Instance.RemoveListener(EVENT_CODE.ACTION_ENTER_BEFORE_LAST, OnEventGameCompleteBefore);
	}

	int Speed
	{
		get{
			return 1;
		}
		set{
			runAnimBoy.animator.speed = value;
			runAnimGirl.animator.speed = value;
		}
	}


	void OnEventGameCompleteBefore(IWGameEvent T)
	{
		// With an orthographic size of 5, y becomes -4.4.
		float y = -Camera.main.orthographicSize + .6f;
		Self.position = new Vector3(Self.position.x, y, Self.position.z);
		MainFSM.ChangeState(new ScaleState());
	}

	void OnPlayAnim()
	{
		Speed = 1;
	}




	protected class ScaleState : SCTouchObject.BaseState<GL12LevelEffect>
	{
		float time = 0;
		public override void Execute (SCTouchObject target)
		{
			// Time runs at double speed, so the curve spans 0.5 s: after 0.3 s time is 0.6 and the
			// scale is mCurver(0.6); the clamp holds the final sample at mCurver(1).
			time += Time.deltaTime * 2;
			Target.Self.localScale = Vector3.one*Target.mCurver.Evaluate(Mathf.Clamp01(time));
			if( time > 1f)
			{
				Target.OnPlayAnim();
				Target.MainFSM.ChangeState(null);
			}

		}

	}



}
