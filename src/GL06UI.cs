/*
 * Bottom food tray: Start pins it to the camera's lower edge, shrinks it on wide screens and works
 * out how far it may slide. After BEGIN_PLAY a drag moves it sideways, springing back within
 * ±MaxOffsetDx, and a short tap is sent to the first food collider under the finger. NO_USED_FOOD
 * eases it down out of view.
 */
using UnityEngine;

public class GL06UI : AntTouchBase
{
	public Collider2D[] m_FoodCollider2D;

	float halfWidth;
	float MaxOffsetDx = 9f;
	protected override void Start ()
	{
		base.Start ();

		float orthographicSize = Camera.main.orthographicSize;
		// Minus the orthographic size is the view's bottom edge when the camera is centred on y 0.
		Self.position = new Vector3 (Self.position.x,-orthographicSize,Self.position.z);

		float aspect = Camera.main.aspect;
		if(aspect > 1.5f)
		{
			// Wider than 3:2 it scales by 1.5/aspect, e.g. 16:9 (1.78) gives about 0.84.
			Self.localScale = new Vector3(1.5f/aspect,1.5f/aspect,1f);
		}
		
		// Half the visible width in world units: 5 × 1.78 ≈ 8.89.
		halfWidth = orthographicSize * aspect;
		// Turns the 9-unit tray half-width into the furthest the tray may move either way; at size
		// 5 and 16:9 that is 9 - 8.89 = 0.11, and 0 on a view wider than the tray.
		MaxOffsetDx = Mathf.Max(0f, MaxOffsetDx - halfWidth);
	}
	
	protected override void OnEnable ()
	{
		base.OnEnable ();
		IWGameEventMgr.Instance.AddListener (GLEventDefine.BEGIN_PLAY, OnEventGameBeginPlay);
		IWGameEventMgr.Instance.AddListener (GLEventDefine.NO_USED_FOOD, OnEventOutScreen);
	}
	
	protected override void OnDisable ()
	{
		base.OnDisable ();
		IWGameEventMgr.Instance.RemoveListener (GLEventDefine.BEGIN_PLAY, OnEventGameBeginPlay);
		IWGameEventMgr.Instance.RemoveListener (GLEventDefine.NO_USED_FOOD, OnEventOutScreen);
	}

	void OnEventGameBeginPlay (IWGameEvent T)
	{
		ChangToState(new GLTouchState());
	}

	void OnEventOutScreen (IWGameEvent T)
	{
		ChangToState(new OutState());
	}

	void HandleClickFood (Vector3 t)
	{
		foreach (var item in m_FoodCollider2D) {
			if(item.OverlapPoint(t)){
				// Only the first collider containing the point is notified, and
				// DontRequireReceiver keeps a missing handler from logging an error.
				item.SendMessage("MSGOnClickMyself",SendMessageOptions.DontRequireReceiver);
				return;
			}
		}
	}

	protected class GLTouchState : SCTouch2D.IBaseState<GL06UI>
	{
		Vector3 preTouchPosition;
		Vector3 beginTouchDown;
		bool isSlide;
		public override bool touchDown(Vector3 t)
		{
			isSlide = false;
			beginTouchDown = t;
			return base.touchDown (t);
		}

		public override bool touchMove(Vector3 t)
		{
			// Under 0.35 units of movement the touch stays a tap; once past that, preTouchPosition
			// is reset so the tray does not jump.
			if(!isSlide && Vector3.Distance(beginTouchDown,t) > 0.35f)
			{
				isSlide = true;
				preTouchPosition = t;
			}

			if(isSlide){
				// Follows only the horizontal part of the drag.
				Target.Self.Translate(Vector3.right * (t.x - preTouchPosition.x));
				preTouchPosition = t;
			}
			return base.touchMove (t);
		}

		public override void touchOver(Vector3 t)
		{
			if(!isSlide){
				if(Debug.isDebugBuild)
					Debug.Log("GL06UI Click One xxx xxx");
				
				// A release without sliding counts as a tap at the release point.
				Target.HandleClickFood(t);
			}

			isSlide = false;
			base.touchOver (t);
		}
		public override void Enter (SCTouch2D target)
		{
			base.Enter (target);
		}
		public override void Execute (SCTouch2D target)
		{
			Vector3 p = Target.Self.position;
			if(p.x > Target.MaxOffsetDx)
			{
				p.x = Target.MaxOffsetDx;
			}
			else if(p.x < - Target.MaxOffsetDx)
			{
				p.x = -Target.MaxOffsetDx;
			}

			// The clamped target is eased toward at deltaTime × 8 per frame, so a drag past the
			// limit springs back over several frames.
			Target.Self.position = Vector3.Lerp (Target.Self.position,p,Time.deltaTime * 8);
		}
	}
				
	protected class OutState : SCTouch2D.IBaseState<GL06UI>
	{
		Vector3 outPos;
		public override void Enter (SCTouch2D target)
		{
			base.Enter (target);
			// The target is fixed on entry 3 units down, then eased toward at deltaTime × 2 per
			// frame.
			outPos = Target.Self.position + Vector3.down * 3f;
		}
		
		public override void Execute (SCTouch2D target)
		{
			Target.Self.position = Vector3.Lerp(Target.Self.position,outPos,Time.deltaTime * 2);
		}
	}
}
