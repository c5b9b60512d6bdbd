/*
 * Drives an ant through a two-state machine. It waits in idle until touched. When touched, it
 * walks the named iTween path forward and then in reverse, at about one second per leg, facing its
 * direction of travel, then returns to idle. A crawling sound loops during the walk and stops when
 * the walk state is left.
 */
using UnityEngine;

public class AL2_RAnt : AntBase {
	const string IDLE = "SL12_AntA_Standby";
	const string ACTION = "SL12_AntA_Action";
	
	const string WALK = "SL12_AntA_Walk";
	
	public Animator mAnimator;
	
	SPAnimStateMgr runAnim;
	
	Vector3[] path;
	Vector3[] pathRe;
	
	AudioSource m_Music;
	
	void PlayMusic(){
		// Looks up the AudioSource once, after the first IWSound call on this object, and reuses
		// it on later walks.
		if (!m_Music) {
			IWSound.two_mayi_paxing(gameObject);
			m_Music = gameObject.audio;
		}
		if (!m_Music.isPlaying) {
			m_Music.Play();
		}
	}
	
	void StopMusic(){
		if (m_Music.isPlaying) {
			m_Music.Stop();
		}
	}
	
	
	protected override void Start ()
	{
		path =  iTweenPath.GetPath("SL02_AntA_Path");
		// Loads the forward and reversed points once, so each run state can switch legs without
		// rebuilding them.
		pathRe = iTweenPath.GetPathReversed("SL02_AntA_Path");
		
		runAnim = new SPAnimStateMgr(mAnimator);
		runAnim.RunStateAnimAdd(new string[]{IDLE,ACTION,WALK});
		
		MainFSM.ChangeState(new IDLEState());
	}
	
	protected class  IDLEState : BaseState<AL2_RAnt> {
		public override bool touchDown (Vector3 t)
		{
			// Any touch in idle starts a walk. Each walk gets a fresh RUNState, so its timer and
			// leg counter start again at zero.
			Target.MainFSM.ChangeState(new RUNState());
			return false;
		}
		
		public override void Enter (SCTouchObject target)
		{
			Target.runAnim[IDLE].Play();
		}
	}
	
	protected class RUNState : BaseState<AL2_RAnt>{
		/// <summary>
		/// Normalized progress along the current leg. It grows by frame time, so each leg lasts
		/// just over one second.
		/// </summary>
		float time = 0;
		Vector3[] p;
		/// <summary>
		/// 0 is the forward leg, 1 is the reverse leg, and 2 means finished.
		/// </summary>
		int state = 0;
		public override void Enter (SCTouchObject target)
		{
			Target.runAnim[WALK].Play();
			p = Target.path;
			
			Target.PlayMusic();
		}
		
		public override void Execute (SCTouchObject target)
		{
			switch(state){
			case 0:
				time += Time.deltaTime;
				// Clamp01 pins the point to the path end on the frame where time passes 1. For
				// example, time 1.02 is placed at exactly the end.
				Vector3 T = iTween.PointOnPath(p,Mathf.Clamp01(time));
				Target.LookAt2D(T);
				Target.setPosition2D(T);
				if(time > 1){
					time = 0;
					state = 1;
					p = Target.pathRe;
				}
				break;
			case 1:
				time += Time.deltaTime;
				Vector3 M = iTween.PointOnPath(p,Mathf.Clamp01(time));
				Target.LookAt2D(M);
				Target.setPosition2D(M);
				if(time > 1){
					time = 0;
					state = 2;
					// Entering a new idle state leaves this state, and its Exit stops the sound.
					Target.MainFSM.ChangeState(new IDLEState());
				}
				break;
			}
		}
		
		public override void Exit (SCTouchObject target)
		{
			Target.StopMusic();
		}
		
	}
}
