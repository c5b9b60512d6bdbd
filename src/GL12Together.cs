/*
 * An ant pair carrying a food sprite. OnShowBegin makes the sprites fully opaque, stores the path
 * grid, and starts BackRunState. That state walks backwards through the path points toward the
 * hole at one unit per second, with a second animator kept in step. At the hole, GoToHole shrinks
 * and fades the pair over half a second, clears the state and tells the manager one food delivery
 * is done.
 */
using System;
using UnityEngine;

public class GL12Together : GL12Role {
	public Animator m_otherAnimator;
	public AnimationCurve mCurver;
	public Sprite[] m_Food;
	public SpriteRenderer m_FoodRender;
	
	protected SPAnimStateMgr otherRunAnim;

	/// <summary>
	/// Overrides the base handler with an empty body, so the event causes no reaction here.
	/// </summary>
	protected override void OnEventWrongLater (IWGameEvent T) {
	}
	
	protected override void Start () {
		base.Start ();
		otherRunAnim = new SPAnimStateMgr (m_otherAnimator);
		otherRunAnim.RunStateAnimAdd(new string[]{A_IDLE,A_RUN});
	}
	
	public void setFood(GL12Food.FoodType m){
		if(m == GL12Food.FoodType.FRUIT){
			// Fruit uses the second sprite, tilted 40 degrees clockwise about z. Every other type
			// uses the first sprite with no rotation.
			m_FoodRender.sprite = m_Food[1];
			m_FoodRender.transform.localEulerAngles = Vector3.back * 40;
		}else{
			m_FoodRender.sprite= m_Food[0];
			m_FoodRender.transform.localEulerAngles = Vector3.zero;
		}
	}
	
	public override void OnShowBegin (int[,] path)
	{
		SCSpriteFadeIn.setSpriteRenderAlpha(getChildSprites(),1);
		MapPath = path;
		PLength = MapPath.GetLength(0);
		// Walking starts at the last path row and counts down toward row 0.
		Point = PLength - 1;
		
		// Flips the sprite horizontally when the pair starts left of the origin.
		if(Self.position.x < 0)
			Self.localScale = new Vector3(-1,1,1);
		else Self.localScale = new Vector3(1,1,1);

		BackRunState state = new BackRunState();
		state.hole = GL12Manager.Single.getHolePosition();
		// Copies the ant's own z into the hole, so the 3D MoveTowards can reach it exactly and the
		// equality test can succeed.
		state.hole.z = Self.position.z;
		MainFSM.ChangeState(state);
	}

	public void RunAnim(){
		runAnim[A_RUN].Play();
		otherRunAnim[A_RUN].Play();
	}
	public void IdleAnim(){
		runAnim[A_IDLE].Play();
		otherRunAnim[A_IDLE].Play();
	}
	
	protected class BackRunState : BaseState<GL12Together> {
		public Vector3 hole;
		private Vector3 nextStep;
		
		public override void Enter (SCTouchObject target)
		{
			base.Enter (target);
			// Starting the target at the current position makes the first Execute step on arrival
			// at once. For example, with 3 rows Point goes from 2 to 1, so the ant heads for row
			// 1, then row 0, then the hole once Point goes below 0.
			nextStep = Target.Self.position;
			Target.RunAnim();
		}
		
		public override void Execute (SCTouchObject target)
		{
			GL12Manager.Single.PlayAntStepSound();
			// Moves by at most Time.deltaTime units per frame, which is one world unit per second.
			Target.Self.position = Vector3.MoveTowards(Target.Self.position,nextStep,Time.deltaTime);
			if(Target.Self.position == hole){
				Target.MainFSM.ChangeState(new GoToHole());
				Target.IdleAnim();
			}else if(Target.Self.position == nextStep){
				Target.Point --;
				if(Target.Point < 0){
					nextStep = hole;
				}else{
					nextStep = Target.getPointFromAtPosition(Target.Point);
				}
			}
		}
	}
	
	protected class GoToHole : BaseState<GL12Together>{
		float time=0;
		Vector3 startScale;
		SpriteRenderer[] sp;
		
		public override void Enter (SCTouchObject target)
		{
			startScale = Target.Self.localScale;
			sp = Target.getChildSprites();
			IWSound.FM_mayi_diaoluo();
		}
		
		public override void Execute (SCTouchObject target)
		{
			// Doubles the time, so the effect completes in 0.5 seconds. For example, at 0.25
			// seconds time is 0.5, which gives half scale and alpha 0.5.
			time += Time.deltaTime * 2;
			Target.Self.localScale = startScale * (1-Mathf.Clamp01(time));
			SCSpriteFadeIn.setSpriteRenderAlpha(sp,1-Mathf.Clamp01(time));
			if(time > 1){
				// Clearing the state stops Execute from running again after completion is reported
				// once.
				Target.MainFSM.ChangeState(null);
				GL12Manager.Single.OnCompleteOnceFood();
			}
		}
	}
}
