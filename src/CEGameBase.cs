/*
 * Gives game objects a touch-driven state machine and a per-type singleton. CEGameBase creates its
 * FSM in Awake, advances it with SMUpdate each Update, and passes touch down, move and up to the
 * current state, whose defaults accept the touch and do nothing. CEGameBase<T> lazily creates one
 * instance per subclass. CEGameTouch maps a screen point to the world through Camera.main for 2D
 * collider tests. Awake must run before any touch call or Update, since m_FSM is null until then.
 */
using UnityEngine;

public class CEGameBase<T> : CEGameBase where T : CEGameBase {

	private static T	m_single;

	public static T	Single {
		get{
			// Unity's overloaded bool test treats a destroyed component as missing. AddComponent
			// runs T's Awake at once, and that Awake already stores m_single.
			if(!m_single)
			{
				m_single=(new GameObject(typeof(T).Name)).AddComponent<T>();
			}
			return m_single;
		}
	}

	protected override void Awake()
	{
		base.Awake();

		// The last instance to wake replaces the stored one, so a second T in a scene takes over
		// Single.
		m_single=this as T;
	}


}

public class CEGameBase :  CEObject {

	protected class BaseState : SCState<CEGameBase>
	{
		public override void Enter (CEGameBase target)
		{
			Target=target;
		}

		public virtual bool OnTouchDown(CEGameTouch touch)
		{
			return true;
		}
		public virtual void OnTouchMove(CEGameTouch touch)
		{
			
		}
		public virtual void OnTouchUp(CEGameTouch touch)
		{
			
		}
	}

	protected class IBaseState<T> : BaseState where T:CEGameBase
	{
		protected T Target{
			get{
				return (T)base.Target;
			}
		}
	}

	protected class FSM : SCStateMachine<CEGameBase,BaseState>
	{
		public FSM(CEGameBase owner):base(owner)
		{
		}
	}

	FSM	m_FSM;

	protected FSM MainFSM {
		get{
			return m_FSM;
		}
	}


	public int TouchStateFlag=1;


	public virtual bool OnTouchDown(CEGameTouch touch)
	{
		if(m_FSM.CurrentState()!=null)
		{
			return m_FSM.CurrentState().OnTouchDown(touch);
		}
        // With no current state the touch still counts as accepted.
        return true;
	}

	public virtual void OnTouchMove(CEGameTouch touch)
	{
		if(m_FSM.CurrentState()!=null)
		{
			m_FSM.CurrentState().OnTouchMove(touch);
		}
	}
	public virtual void OnTouchUp(CEGameTouch touch)
	{
		if(m_FSM.CurrentState()!=null)
		{
			m_FSM.CurrentState().OnTouchUp(touch);
		}
	}

	protected override void Awake(){
		base.Awake();
		m_FSM=new FSM(this);
	}

	protected override void Update ()
	{
		base.Update ();
		m_FSM.SMUpdate();
	}
}

public class CEGameTouch{
	private bool useTouch;
	private Vector3 screenPosition;
	private Camera camera;
	private Vector3 worldPosition;

	public CEGameTouch(){
		screenPosition = Vector3.zero;
		camera = Camera.main;
		// Needs a camera tagged MainCamera; otherwise getWorldPoint is handed null and throws.
		worldPosition = getWorldPoint (camera, screenPosition);
		useTouch = false;
	}
	public CEGameTouch(Vector3 p){
		screenPosition = p;
		camera = Camera.main;
		worldPosition = getWorldPoint (camera, screenPosition);
		useTouch = true;
	}
	public static Vector3 getWorldPoint(Camera mC,Vector3 mousePosition)
	{
		return mC.ScreenToWorldPoint (mousePosition);
	}

	public Vector3 TouchPosition {
		get{ return screenPosition; }
	}
	public Vector3 WorldPosition {
		get{ return worldPosition; }
	}
	public Camera UseCamera {
		get{ return camera; }
	}
	public bool UseTouch {
		get{ return useTouch; }
	}

	/// <summary>
	/// Unlike WorldPosition, which is fixed at construction with Camera.main, this converts again
	/// through the given camera.
	/// </summary>
	public Vector3 Position(Camera c)
	{
		return getWorldPoint (c, screenPosition);
	}
	
	public bool IsHitCollider2D(Collider2D d)
	{
		return d.OverlapPoint(WorldPosition);
	}
	
	public Collider2D HitCollider2D()
	{
		return Physics2D.OverlapPoint(WorldPosition);
	}
	
	public Collider2D HitCollider2D(Camera c)
	{
		return Physics2D.OverlapPoint(Position(c));
	}
	
	
}
