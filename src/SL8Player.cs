/*
 * A tap while no state is set sends the player along the path SL8PlayerPath over one second, with
 * a sound playing from its AudioSource. At the end of the path its first child hides for one
 * second. The child then reappears as the player snaps back to its starting transform and leaves
 * the state.
 */
using UnityEngine;

public class SL8Player : AntTouchBase {

	Vector3[] Paths;
	SCTransform initPosition;

	private AudioSource m_Sound;
	void InitSoundPaxing(){
		// The AudioSource is fetched after IWSound.eight_gongyi_paxing is given this object, and
		// kept once found.
		if(!m_Sound){
			IWSound.eight_gongyi_paxing(gameObject);
			m_Sound = gameObject.audio;
		}
	}
	void PlaySoundPaxing(){
		InitSoundPaxing();
		if(!m_Sound.isPlaying)
			m_Sound.Play();
	}
	void StopSoundPaxing(){
		InitSoundPaxing();
		if(m_Sound.isPlaying)
			m_Sound.Stop();
	}

	protected class RunState : IBaseState<SL8Player> {
		float time;
		bool arrived;
		public override void Enter(SCTouch2D target){
			base.Enter (target);
			time = 0;
			Target.PlaySoundPaxing();
		}
		public override void Execute(SCTouch2D target){
			time+=Time.deltaTime;
			// Progress is clamped, so during the one-second wait Execute holds the player at the
			// path end.
			Target.OnTheWayAtProcess(Mathf.Clamp01(time));
			// Fires once, on the frame the path ends; OnTheInitPosition leaves the state after the
			// 1-second wait.
			if(time>1f && !arrived){
				//到终点啦
				arrived = true;
				Target.OnGotoTheHold();
			}
		}
		public override void Exit(SCTouch2D target){
			Target.StopSoundPaxing();
		}
	}

	protected override void Start(){
		base.Start();
		Paths = iTweenPath.GetPath("SL8PlayerPath");
		initPosition = new SCTransform(Self);
	}

	
	public override bool OnTouchDown (Vector3 T){
		//在搬运动画里不触发再次搬运动画
		if(getCurrentState() == null){
			ChangToState(new RunState());
		}
		return false;
	}

	void OnGotoTheHold(){
		StopSoundPaxing();
		Self.GetChild(0).gameObject.SetActive(false);
		WaitGoToDoing(1f,()=>{
			Self.GetChild(0).gameObject.SetActive(true);
			OnTheInitPosition();
		});
	}

	void OnTheInitPosition(){
		ChangToState(null);
		initPosition.ValueTo(Self);
	}

	void OnTheWayAtProcess(float process){
		Vector3 position = iTween.PointOnPath(Paths,process);
		LookAt2D(position);
		Self.position = position;
	}
}
