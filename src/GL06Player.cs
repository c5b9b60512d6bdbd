/*
 * The creature that eats held foods. Start builds an SPAnimStateMgr of named clips and attaches
 * timed events for sounds and actions. RunState, entered on BEGIN_PLAY, tracks the held food: it
 * plays the eat clip while the food covers the mouth, and each eat clip's start event takes one
 * bite. A finished food adds satisfaction by type. Reaching the maximum broadcasts NO_USED_FOOD
 * and, 1 s later, plays the change clip, whose event hides the player and broadcasts
 * GAME_ANT_BECOME.
 */
using UnityEngine;

public class GL06Player : AntTouchBase
{
	public enum PlayerState
	{
		IDLE,
		EAT,
	}
	private bool m_BoolRandomIdle = true;

	public Animator m_BeforeAnimator;
	private SPAnimStateMgr runAnim;

	private Transform Mouth;

	/// <summary>
	/// Sugar and chocolate add 2 and apple and LeafB add 1, so the 10 limit takes five to ten good
	/// foods.
	/// </summary>
	private int Satisfaction = 0;
	private int MaxSatisfaction = 10;

	private const string Idle1 = "idle1";
	private const string Idle2 = "idle2";
	private const string CLICK = "click";
	private const string HOPE = "hope";
	private const string HOPE2 = "hope_2";
	private const string ANGRY = "angry";
	private const string HAPPY = "happy";
	private const string SMILE = "smile";
	private const string VOMIT = "vomit";
	private const string EAT = "eat";
	private const string CHANGE = "change";
	public float getBaohedu() {
		// Multiplying by 1f forces float division: 7 gives 0.7, not 0.
		return Satisfaction * 1f / MaxSatisfaction;
	}
	
	public Vector3 MouthPosition {
		get {
			return Mouth.position;
		}
	}

	public void OnBeginToPlay () {

		ChangToState(new RunState());
	}

	void OnClick ()
	{

		// Taps react only during either idle clip and never restart a click that is still running.
		if(IsIdleAnim() && !runAnim[CLICK].IsRunning()){
			runAnim[CLICK].Play();
			IWSound.weishi_chongzi_yaotou();
		}
	}

	void Idle ()
	{
		runAnim[Idle1].Play();
	}

	void Eat ()
	{
		runAnim[EAT].Play();
	}

	void Hope ()
	{
		// Hope is not started while hope_2 is running.
		if(!runAnim[HOPE2].IsRunning())
			runAnim[HOPE].Play();
	}

	void Angry ()
	{
		runAnim[ANGRY].CrossFade(0.1f);
	}

	void VeryHappy ()
	{
		runAnim[HAPPY].Play();
	}

	void Happy ()
	{
		runAnim[SMILE].Play();
	}

	void Vomit ()
	{
		runAnim[VOMIT].Play();
	}

	bool IsIdleAnim() {
		return runAnim [Idle1].IsRunning () || runAnim [Idle2].IsRunning ();
	}

	void AtEatAnimOpening ()
	{
		RunState state = getCurrentState() as RunState;
		// Bites are taken only in RunState; the chew sound plays in any state.
		if(state != null)
			state.EatOneBite();
		IWSound.weishi_chongzi_chi();
	}

	public void AddSatisfaction (int amount)
	{
		Satisfaction += amount;
		// Uses >= so an overshoot (9 + 2) still ends the game.
		if(Satisfaction >= MaxSatisfaction)
		{
			IWGameEventMgr.Instance.Broadcast(GLEventDefine.NO_USED_FOOD);
			// The change clip starts 1 s after foods are disabled.
			WaitGoToDoing (1f,()=> runAnim[CHANGE].Play());
		}
	}

	protected override void Start ()
	{
		base.Start ();
		runAnim = new SPAnimStateMgr (m_BeforeAnimator);
		runAnim.RunStateAnimAdd (Idle1,Idle1,0);
		runAnim.RunStateAnimAdd (Idle2,Idle2,0);
		runAnim.RunStateAnimAdd(CLICK,CLICK,0);
		runAnim.RunStateAnimAdd(HOPE,HOPE,0);
		runAnim.RunStateAnimAdd(HOPE2,HOPE2,0);
		runAnim.RunStateAnimAdd(ANGRY,ANGRY,0);
		runAnim.RunStateAnimAdd(HAPPY,HAPPY,0);
		runAnim.RunStateAnimAdd(SMILE,SMILE,0);
		runAnim.RunStateAnimAdd(VOMIT,VOMIT,0);
		runAnim.RunStateAnimAdd(EAT,EAT,0);
		runAnim.RunStateAnimAdd(CHANGE,CHANGE,0);

		// At the 4.98 mark of idle1 it plays the idle sound and switches to idle2.
		runAnim[Idle1].addStateEvent(4.98f,()=>{
			IWSound.weishi_chongzi_daiji();
			runAnim[Idle2].Play();
			m_BoolRandomIdle = !m_BoolRandomIdle;
		},false);

		// Ties each eat clip start to one bite, so bites follow the eat throttle in RunState.
		runAnim[EAT].addStateEvent(0,AtEatAnimOpening,true);
		// SetActive(false) runs OnDisable, which unregisters BEGIN_PLAY; the manager then handles
		// GAME_ANT_BECOME by showing the pupa.
		runAnim[CHANGE].addStateEvent(1,()=>{
			gameObject.SetActive(false);
				GL06Manager.Single.OnShowFxForBecome();
			IWGameEventMgr.Instance.Broadcast(GLEventDefine.GAME_ANT_BECOME);
		},false);
		runAnim[SMILE].addStateEvent(0,()=> {
			IWSound.weishi_chongzi_kaixin();
		},false);
		runAnim[HAPPY].addStateEvent(0,()=> {
			IWSound.weishi_chongzi_henkaixin();
		},false);
		runAnim[VOMIT].addStateEvent(0,()=> {
			IWSound.weishi_chongzi_outu();
		},false);
		runAnim[HOPE].addStateEvent(0,()=> {
			IWSound.weishi_chongzi_qidai();
		},false);
		runAnim[ANGRY].addStateEvent(0,()=> {
			IWSound.weishi_chongzi_shengqi();
		},false);
		// MouthPosition reads this child, and RunState tests food overlap against it.
		Mouth = Self.Find ("Mouth");
	}
	
	protected override void OnEnable ()
	{
		base.OnEnable ();
		IWGameEventMgr.Instance.AddListener (GLEventDefine.BEGIN_PLAY, OnEventBeginPlayGame);
	}
	
	protected override void OnDisable ()
	{
		base.OnDisable ();
		IWGameEventMgr.Instance.RemoveListener (GLEventDefine.BEGIN_PLAY, OnEventBeginPlayGame);
	}

	void OnEventBeginPlayGame (IWGameEvent T)
	{
		OnBeginToPlay();
	}




	protected class RunState : SCTouch2D.IBaseState<GL06Player>
	{
		/// <summary>
		/// The held food being tracked; time counts from state entry, and eatTime is the last eat
		/// start.
		/// </summary>
		GL06Food preFood;
		float time,eatTime;
		public override bool touchDown(Vector3 t)
		{
			Target.OnClick();
			return false;
		}
		public override void Execute(SCTouch2D target)
		{
			time += Time.deltaTime;

			if(null != preFood)
			{
				// Checks run in order: a fallen food makes it angry, a finished one gives a
				// reward, a food over the mouth gets eaten, and any other held food makes it hope.
				if(preFood.IsFallDowned())
				{
					Target.Angry();
					preFood = null;
				}
				else if(preFood.IsEatFinished())
				{
					EatCompleteFood();
					preFood = null;
				}
				else if(preFood.collider2D.OverlapPoint(Target.MouthPosition))
				{
					// Starts eat at most every 0.4 s; since eatTime starts at 0, the first eat
					// needs 0.4 s after entry.
					if(time - eatTime > 0.4f){
						Target.Eat();
						eatTime = time;
					}
				}
				else
				{
					Target.Hope();
				}
			}
			else
			{
				// Stays null until some food is held; once it is released, a new lookup waits
				// until the current one falls or finishes.
				preFood = GL06Manager.Single.IsSomethingFoodTakeuped();
			}
		}

		/// <summary>
		/// Called from the eat clip's start event; three calls finish a food (0.35 × 3).
		/// </summary>
		public void EatOneBite ()
		{
			if(null != preFood){
				preFood.EatOneBite();
				GL06Manager.Single.EatEffectFromPosition();
	
			}
		}

		void EatCompleteFood ()
		{
			// LeafA and Water give no satisfaction; all six types are listed, so the default case
			// takes only undefined values.
			switch (preFood.m_FOODTYPE) {
				case GL06Food.FOODTYPE.Suger:
				case GL06Food.FOODTYPE.Choco:
					Target.AddSatisfaction (2);
					Target.VeryHappy();
					break;
				case GL06Food.FOODTYPE.Apple:
				case GL06Food.FOODTYPE.LeafB:
					Target.AddSatisfaction (1);
					Target.Happy();
					break;
				case GL06Food.FOODTYPE.LeafA:
				case GL06Food.FOODTYPE.Water:
					Target.Vomit();
					break;
				default:
					Target.Idle();
					break;
			}
		}
	}
}
