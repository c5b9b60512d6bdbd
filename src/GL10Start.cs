/*
 * Drives the start countdown on two sprite renderers when EVENT_GAME_STATR arrives. A chain of
 * states shows V and S, then 3, 2, 1 on the first renderer, then G and O, then fades both out and
 * broadcasts EVENT_SDM_START_TEXT_END. Each state keeps its own timer and hands off to the next
 * through ChangToState once that timer passes 1. Scaling uses the VS curve and fading uses the
 * Fade curve. The listener is tied to OnEnable and OnDisable, so a disabled object ignores the
 * event.
 */
using UnityEngine;

public class GL10Start : AntTouchBase {

	public Sprite V,S;
	public Sprite N1,N2,N3;
	public Sprite G,O;

	public SpriteRenderer theSprite1,theSprite2;

	
	public AnimationCurve VS;
	public AnimationCurve Fade;

	protected override void OnEnable ()
	{
		base.OnEnable ();
		IWGameEventMgr.Instance.AddListener(GL10EventDefine.EVENT_GAME_STATR, StartText);
	}

	protected override void OnDisable ()
	{
		base.OnDisable ();
		IWGameEventMgr.Instance.RemoveListener(GL10EventDefine.EVENT_GAME_STATR, StartText);
	}

	protected override void Start ()
	{
		base.Start ();
	}

	protected void SetAlpha(SpriteRenderer mSpriteRender, float p)
	{
		var c = mSpriteRender.color;
		c.a = Mathf.Clamp01(p);
		mSpriteRender.color = c;
	}

	public void StartText(IWGameEvent mEvent)
	{
		IWSound.gedou_kaishi();
		// Alpha is set back to 1 because the last FadeOutState leaves both sprites transparent.
		SetAlpha(theSprite1, 1f);
		SetAlpha(theSprite2, 1f);
		theSprite1.sprite = V;
		theSprite2.sprite = S;
		ChangToState(new VSState());
	}

	protected class VSState : IBaseState<GL10Start>
	{
		float time;
		public override void Execute (SCTouch2D target)
		{
			// Doubling the time makes each pop-in last 0.5 s, and Clamp01 keeps the curve sampled
			// at 1 on the frame that overshoots.
			time+= Time.deltaTime * 2;
			Target.theSprite1.transform.localScale = Vector3.one * Target.VS.Evaluate(Mathf.Clamp01(time));

			Target.theSprite2.transform.localScale = Vector3.one * Target.VS.Evaluate(Mathf.Clamp01(time));

			if(time>1)
			{
				Target.ChangToState(new Num123());		
			}
		}
	}

	protected class Num123 : IBaseState<GL10Start>
	{
		float time;
		public override void Enter (SCTouch2D target)
		{
			base.Enter (target);
			Target.theSprite1.transform.localScale = Vector3.zero;
			Target.theSprite2.transform.localScale = Vector3.zero;
			Target.theSprite1.sprite = Target.N1;
			Target.theSprite1.transform.position = Vector3.zero;
            IWSound.gedou_3();
		}
		public override void Execute (SCTouch2D target)
		{
			time += Time.deltaTime * 2;
			Target.theSprite1.transform.localScale = Vector3.one * Target.VS.Evaluate(Mathf.Clamp01(time));
			if(time>1)
			{
				Target.theSprite1.transform.position = Vector3.zero;
				time = 0;
				// The current sprite acts as the counter: N1 goes to N2, N2 to N3, and the pass
				// after N3 moves to GO, so the numbers span 3 × 0.5 s. This relies on N1, N2 and
				// N3 being distinct sprites.
				if(Target.theSprite1.sprite == Target.N1)
				{
					Target.theSprite1.sprite = Target.N2;
                    IWSound.gedou_2();
				}
				else if(Target.theSprite1.sprite == Target.N2)
				{
					Target.theSprite1.sprite = Target.N3;
                    IWSound.gedou_1();
				}
				else
				{
                    IWSound.gedou_go();
					Target.ChangToState(new GOState());
				}
			}
		}
	}

	protected class GOState : IBaseState<GL10Start>
	{
		
		float time;

		public override void Enter (SCTouch2D target)
		{
			base.Enter (target);
			Target.theSprite1.transform.localScale = Vector3.zero;
			Target.theSprite2.transform.localScale = Vector3.zero;
		
			Target.theSprite1.sprite = Target.G;
			Target.theSprite2.sprite = Target.O;
			Target.theSprite1.transform.position =  new Vector3(-0.65f,0,0);
			Target.theSprite2.transform.position = new Vector3(0.65f,0,0);
		}

		public override void Execute (SCTouch2D target)
		{
			time += Time.deltaTime * 2;
			float value = Target.VS.Evaluate(Mathf.Clamp01(time));
			Target.theSprite1.transform.localScale = Vector3.one * value;
			Target.theSprite2.transform.localScale = Vector3.one * value;
			
			if(time>1)
			{			
				Target.ChangToState(new FadeOutState());		
			}
		}
	}

	protected class FadeOutState : IBaseState<GL10Start>
	{

		float time;

		public override void Execute (SCTouch2D target)
		{
			// Triple rate makes the fade last about 0.33 s, with alpha set to 1 − Fade(time).
			time+= Time.deltaTime * 3;
			
			ApplyFade(Target.theSprite1);
			ApplyFade(Target.theSprite2);
			
			if(time>1)
			{
				Target.ChangToState(null);
				IWGameEventMgr.Instance.Broadcast(MyEventType.EVENT_SDM_START_TEXT_END);
			}
		}

		void ApplyFade(SpriteRenderer s)
		{
			var p = s.color;
			p.a = 1 - Target.Fade.Evaluate(Mathf.Clamp01(time));
			s.color = p;
		}
	}
}
