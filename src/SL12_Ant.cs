/*
 * An ant driven by four states. Touching it in idle starts a walk along the "gohome" path that
 * lasts about 1.67 seconds. The walk is followed by about one second of action, during which the
 * manager animates the other ant too. Both then return to idle, this ant walks the reversed path,
 * and the cycle ends back in idle. The walk sound plays only during the two walking states.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class SL12_Ant : AntTouchBase {
	const string WALK = "SL12_AntA_Walk";
	const string ACTION = "SL12_AntA_Action";
	const string IDLE = "SL12_AntA_Standby";
	
	public Animator mAnimator;
	
	SPAnimStateMgr runAnim;
	
	AudioSource m_sound;
	
	Vector3[] linkPath;
	Vector3[] unLinkPath;
	
	protected override void Start ()
	{
		base.Start ();
		
		linkPath =  iTweenPath.GetPath("gohome");
		// Reverses a List copy, so linkPath keeps its original order while unLinkPath holds the
		// backward route.
		List<Vector3> linkRe = new List<Vector3>(linkPath);
		linkRe.Reverse();
		unLinkPath = linkRe.ToArray();
		
		runAnim = new SPAnimStateMgr(mAnimator);
		runAnim.RunStateAnimAdd(IDLE,IDLE);
		runAnim.RunStateAnimAdd(WALK,WALK);
		runAnim.RunStateAnimAdd(ACTION,ACTION);
		runAnim [IDLE].Play ();
		ChangToState (new IdleState ());
	}
	
	void PlayWalkSound(){
		if (!m_sound) {
			IWSound.two_mayi_paxing (gameObject);
			m_sound = gameObject.audio;
		}
		if (!m_sound.isPlaying) {
			m_sound.Play ();
		}
	}
	void StopWalkSound(){
		if (m_sound.isPlaying) {
			m_sound.Stop();
		}
	}
	
	void GotoHomePath(float p){
		// Clamping keeps the ant exactly on the path end when progress passes 1 on the final
		// frame.
		p = Mathf.Clamp01 (p);
		
		Vector3 T = iTween.PointOnPath (linkPath, p);
		LookAt2D (T);
		Self.position = T;
	}
	
	void GoBackSourcePosition(float p){
		p = Mathf.Clamp01 (p);
		
		Vector3 T = iTween.PointOnPath (unLinkPath, p);
		LookAt2D (T);
		Self.position = T;
	}
	void EndBackSourcePosition(){
		BeginAnimIdle ();
		ChangToState (new IdleState ());
	}
	
	void BeginAnimWalk(){
		runAnim [WALK].CrossFade (0.1f);
	}
	public void BeginAnimCommunication(){
		runAnim [ACTION].CrossFade (0.1f);
	}
	public void BeginAnimIdle(){
		runAnim [IDLE].CrossFade (0.1f);
	}
	
	void BeginCommunication(){
		BeginAnimCommunication ();
		// The other ant is animated through the manager, so both act together for the talk.
		SL12_Manager.Single.MSGOtherCommunication ();
		ChangToState (new TalkState ());
	}
	void EndCommunication(){
		BeginAnimIdle ();
		// Both ants return to idle before the return walk begins.
		SL12_Manager.Single.MSGOtherIdle ();
		ChangToState (new RunBackState ());
	}
	
	public override bool OnTouchDown (Vector3 T) {
		// Only an idle ant reacts, so touches during a walk or talk are ignored.
		if (getCurrentState<IdleState>() != null) {
			ChangToState(new RunState());
		}
		return false;
	}
	
	
	protected class IdleState : IBaseState<SL12_Ant> {
	}
	
	protected class TalkState : IBaseState<SL12_Ant> {
		float time = 0;
		public override void Enter (SCTouch2D target)
		{
			IWSound.twelve_mayi_jiaoliu ();
			base.Enter (target);
		}
		
		public override void Execute (SCTouch2D target)
		{
			time += Time.deltaTime;
			// Ends the talk after one second of accumulated frame time.
			if (time > 1) {
				Target.EndCommunication ();
			}
		}
	}

	protected class RunBackState : IBaseState<SL12_Ant> {
		float p = 0;
		
		public override void Enter (SCTouch2D target)
		{
			base.Enter (target);
			Target.BeginAnimWalk ();
			
			Target.PlayWalkSound ();
		}
		
		public override void Execute (SCTouch2D target)
		{
			// A rate of 0.6 per second makes a full path take 1 / 0.6, which is about 1.67
			// seconds.
			p += Time.deltaTime * 0.6f;
			Target.GoBackSourcePosition (p);
			if (p > 1) {
				Target.EndBackSourcePosition ();
			}
		}
		
		public override void Exit (SCTouch2D target)
		{
			Target.StopWalkSound ();
		}
		
	}
	
	protected class RunState : IBaseState<SL12_Ant> {
	
		float p = 0;
		
		public override void Enter (SCTouch2D target)
		{
			base.Enter (target);
			Target.BeginAnimWalk ();
			Target.PlayWalkSound ();
		}
		
		public override void Execute (SCTouch2D target)
		{
			p += Time.deltaTime * 0.6f;
			Target.GotoHomePath (p);
			if (p > 1) {
				Target.BeginCommunication ();
			}
		}
		
		public override void Exit (SCTouch2D target)
		{
			Target.StopWalkSound ();
		}
		
		
	}
}
