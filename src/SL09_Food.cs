using UnityEngine;

/// <summary>
/// Food shown by a frozen animator whose run clip position is moved by taps. Each tap adds 0.4, so
/// after three taps (1.2) the clip sits at its end. About 0.8 seconds later it resets to the start
/// and plays another sound.
/// </summary>
public class SL09_Food : AntTouchBase {
	private const string RUN = "run";
	float currentProcess;
	Animator mAnim;
	
	protected override void Start () {
		base.Start();
		mAnim =  GetComponent<Animator>();
		mAnim.speed = 0;
		mAnim.Play(RUN,0,Mathf.Clamp01(currentProcess));
	}
	
	public override bool OnTouchDown (Vector3 T){
		currentProcess += 0.4f;
		mAnim.Play(RUN,0,Mathf.Clamp01(currentProcess));
		IWSound.nine_shiwu_chi();
		return false;
	}

	public override void OnUpdate(){
		if(IsIWGameRunning()){
			if(currentProcess>1){
				currentProcess += Time.deltaTime;
				if(currentProcess > 2){
					currentProcess = 0;
					mAnim.Play(RUN,0,Mathf.Clamp01(currentProcess));
					IWSound.nine_shiwu_chuxian();
				}
			}
		}
	}
}
