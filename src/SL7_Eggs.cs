using UnityEngine;

/// <summary>
/// Tapping while idle starts RunState, which reveals one egg every 0.3 seconds, then hides them all
/// and returns to idle; taps during a run do not restart it.
/// </summary>
public class SL7_Eggs : AntTouchBase {

	public GameObject[] eggs;

	protected class IdleState : IBaseState<SL7_Eggs> {
		public override bool touchDown(Vector3 t){
			Target.TransferRunState();
			return base.touchDown(t);
		}
	}

	protected class RunState : IBaseState<SL7_Eggs> {

		float time;int point;
		public override void Enter(SCTouch2D target){
			base.Enter(target);
			time = 0;
			point = 0;
		}

		public override void Execute(SCTouch2D target){
			time += Time.deltaTime;
			if(time>0.3f){
				time = 0;
				Target.ShowOneEgg(point);
				point++;
			}
			// point counts from 0 to 10 before this fires, so a run lasts about 3.3 seconds;
			// ShowOneEgg skips any index past the last egg.
			if(point>10){
				Target.HideEggs();
				Target.ChangToState(Target.m_IdleState);
			}
		}
	}

	protected IdleState m_IdleState = new IdleState();
	protected RunState m_RunState = new RunState();

	protected override void Start () {
		base.Start();
		HideEggs();
		ChangToState(m_IdleState);
	}

	void HideEggs(){
		foreach(GameObject egg in eggs){
			egg.SetActive(false);
		}
	}

	void ShowOneEgg(int x){
		if(x<0)return;
		if(x>eggs.Length-1)return;
		eggs[x].SetActive(true);
		IWSound.seven_yihou_luanchuxian();
	}

	void TransferRunState(){
		if( getCurrentState() != m_RunState){
			ChangToState(m_RunState);
		}
	}
}
