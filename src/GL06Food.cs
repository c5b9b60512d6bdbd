/*
 * A pickable food item run by a small state machine: it waits for BEGIN_PLAY, snaps to the finger
 * on touch, follows the drag, falls when released, and is then either eaten or dropped off screen.
 * After 5 s it fades back in at its starting pose. The player reads its state by type through the
 * Is… checks and calls EatOneBite, which moves the paused "run" clip one step per bite. The
 * NO_USED_FOOD event turns off the collider, so a food that falls after that stops for good
 * instead of coming back.
 */
using UnityEngine;

public class GL06Food : AntTouchBase
{
	public enum FOODTYPE
	{
		Apple,
		Suger,
		Choco,
		LeafA,
		LeafB,
		Water
	}
	
	private const string RUN = "run";
	public FOODTYPE m_FOODTYPE;
	/// <summary>
	/// Captured once in Start and restored by ResetPosition on every respawn, so dragging and
	/// spinning never move the home pose.
	/// </summary>
	private Vector3 NotouchLocalPosition;
	private Vector3 NotouchLocalRotation;
	/// <summary>
	/// Eat progress: each bite adds 0.35, so bites give 0.35, 0.7, 1.05, and the third bite ends
	/// the food.
	/// </summary>
	private float m_Process;
	private SpriteRenderer[] sprites;
	protected override void Start ()
	{
		base.Start();
		NotouchLocalPosition = Self.localPosition;
		NotouchLocalRotation = Self.localEulerAngles;

		// Speed 0 freezes the run clip, so its frame is set only through SetRunAnimProcess.
		getAnimator().speed = 0.0f;
	}

	void MSGOnClickMyself ()
	{
		
	}
	
	void ResetPosition ()
	{
		Self.localPosition = NotouchLocalPosition;
		Self.localEulerAngles = NotouchLocalRotation;
	}

	void SetRunAnimProcess (float p)
	{
		// Jumps layer 0 to normalized time p; with speed 0 the clip stays at that frame.
		getAnimator().Play(RUN,0,p);
	}

	void AtResetFood ()
	{
		// Once the manager's progress reaches 1 the food is not reset and stays where FinishState
		// moved it.
		if(GL06Manager.Single.getCompleteProcess() >= 1)
			return;

		ResetPosition();
		m_Process = 0f;
		SetRunAnimProcess(0f);
		ChangToState (new FadeInState());
		IWSound.weishi_shiwu_shuaxin();
	}
	
	public bool IsTakeuped ()
	{
		return getCurrentState() is CTouchState;
	}
	
	public bool IsFallDowned ()
	{
		return getCurrentState() is FallDownState;
	}
	
	public bool IsEatFinished ()
	{
		return getCurrentState() is FinishState;
	}
	
	public void EatOneBite ()
	{
		m_Process += 0.35f;
		// Clamped because 1.05 would go past the clip's end.
		SetRunAnimProcess(Mathf.Clamp01(m_Process));
		if(m_Process >= 1f)
			ChangToState (new FinishState());
	}

	protected override void OnEnable ()
	{
		base.OnEnable ();
		IWGameEventMgr.Instance.AddListener (GLEventDefine.BEGIN_PLAY, OnEventGameBeginPlay);
		IWGameEventMgr.Instance.AddListener (GLEventDefine.NO_USED_FOOD, OnEventNoused);
	}
	
	protected override void OnDisable ()
	{
		base.OnDisable ();
		IWGameEventMgr.Instance.RemoveListener (GLEventDefine.BEGIN_PLAY, OnEventGameBeginPlay);
		IWGameEventMgr.Instance.RemoveListener (GLEventDefine.NO_USED_FOOD, OnEventNoused);
	}

	void OnEventGameBeginPlay (IWGameEvent T)
	{
		ChangToState(new BeginTakeUpState());
	}

	void OnEventNoused (IWGameEvent T)
	{
		// FallDownState checks this flag to stop the food instead of sending it to FinishState for
		// a respawn.
		getCollision2D().enabled = false;
	}

	protected class BeginTakeUpState : SCTouch2D.IBaseState<GL06Food>
	{
		public override bool touchDown(Vector3 t)
		{

			Target.Self.localEulerAngles = Vector3.zero;
			Vector3 p = t;
			p.z = -2f;
			// Offsets the food half a unit left and up from the press point, with z at -2.
			Target.Self.position = p + new Vector3(-0.5f,0.5f,0f);
			IWSound.weishi_shiwu_dianji();
			CTouchState mCTouchState = new CTouchState(); 
			// Seeds the drag origin so the first move delta is measured from the press point.
			mCTouchState.touchPosition = t;
			Target.ChangToState(mCTouchState);
			return base.touchDown (t);
		}
	}


	protected class CTouchState : SCTouch2D.IBaseState<GL06Food>
	{
		public Vector3 touchPosition;
		public override bool touchMove(Vector3 t)
		{
			// Moves by the finger's delta, so the offset set at pickup is kept while dragging.
			Target.Self.position += t - touchPosition;
			touchPosition = t;
			return base.touchMove (t);
		}
		
		public override void touchOver(Vector3 t)
		{
			Target.ChangToState(new FallDownState());
			base.touchOver (t);
		}
	}

	protected class FallDownState : SCTouch2D.IBaseState<GL06Food>
	{
		public override void Execute(SCTouch2D target)
		{
			// Falls 4 units/s while spinning 150°/s until y drops below -6.
			Target.Self.position += Vector3.down * Time.deltaTime * 4f;
			Target.Self.Rotate(Vector3.forward * Time.deltaTime * 150f);
			if(Target.Self.position.y < -6f){
				if(!Target.getCollision2D().enabled)
				{
					Target.ChangToState(null);
				}
				else
				{
					Target.ChangToState(new FinishState());
				}
			}
		}
	}

	protected class FinishState: SCTouch2D.IBaseState<GL06Food>
	{
		float time = 0;
		public override void Enter (SCTouch2D target)
		{
			base.Enter (target);
			// Moves 20 units straight down once on entry; the player sees FinishState through
			// IsEatFinished.
			Target.Self.position += Vector3.down * 20f;
		}
		public override void Execute (SCTouch2D target)
		{
			time += Time.deltaTime;
			// The check repeats every frame after 5 s; AtResetFood leaves this state unless the
			// game is complete.
			if(time > 5f){
				Target.AtResetFood();
			}
		}
	}

	protected class FadeInState: SCTouch2D.IBaseState<GL06Food>
	{
		float time = 0;
		public override void Enter (SCTouch2D target)
		{
			base.Enter (target);
			if(Target.sprites == null)
				Target.sprites = Target.GetComponentsInChildren<SpriteRenderer>(true);
			SetSpritesAlpha(0f);
		}
		public override void Execute (SCTouch2D target)
		{
			// The ×4 rate takes alpha from 0 to past 1 in about 0.25 s, then makes the food
			// pickable again.
			time += Time.deltaTime * 4f;
			SetSpritesAlpha(time);
			if(time > 1f)
			{
				Target.ChangToState(new BeginTakeUpState());
			}
		}
		public void SetSpritesAlpha(float a)
		{
			SCSpriteFadeIn.setSpriteRenderAlpha (Target.sprites,a);
		}
	}
}
