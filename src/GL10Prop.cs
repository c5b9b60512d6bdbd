/*
 * A falling pickup. BeginToPlay drops it from a random x, and RunState moves and spins it each
 * frame until it passes below y -5 or is tapped. A tap swaps the placeholder for an animated
 * version, which removes the prop through GL10Manager when its animation ends.
 */
using UnityEngine;

public class GL10Prop : AntTouchBase  {
	public PTOP_TYPE mType;
	protected class RunState : IBaseState<GL10Prop>
	{

		/// <summary>
		/// Field initialisers run for each new RunState, so every prop gets its own fall speed of 1
		/// to 1.8 units/s. The int overload gives a spin of -50 to 49 deg/s.
		/// </summary>
		private float speed = Random.Range(-1.8f,-1f);
		private float angleSpeed = Random.Range (-50,50);


		public override void Execute (SCTouch2D target)
		{

			Target.Self.position += Vector3.up * speed * Time.deltaTime;
			Target.Self.Rotate (Vector3.forward * Time.deltaTime * angleSpeed);

			if (Target.Self.position.y < -5) {
				GL10Manager.Single.OnDestroyProp(Target);
			}
		}

		public override bool touchDown (Vector3 t)
		{
			Target.OnClickMySelf();
			return false;
		}

		

	
	}


	public GameObject m_Fuben;
	public Animator m_ReallyAnimator;


	public void BeginToPlay()
	{
		var p = Self.position;
		p.x = Random.Range(-3.5f,3.5f);
		Self.position = p;
		ChangToState (new RunState ());
	}


	void OnClickMySelf()
	{
		if (m_Fuben.activeSelf) {
			ChangToState(null);
			m_Fuben.SetActive(false);
			m_ReallyAnimator.gameObject.SetActive(true);

			var anim = new SPAnimStateMgr(m_ReallyAnimator);
			const string dle = "dle";
			anim.RunStateAnimAdd(dle,dle,0);

			anim[dle].addStateEvent(1f,()=>{
				GL10Manager.Single.OnDestroyPropFromOnClick(this);
			},false);
		}
	} 

	public enum PTOP_TYPE
	{
		T_Shandian = 0,
		T_Dumogu = 1,
		T_Daliwan = 2
	}
}
