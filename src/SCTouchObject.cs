using UnityEngine;

/// <summary>
/// Game object with a state machine (MainFSM) that its Update drives through OnUpdate, plus a
/// command runner for parallel jobs. A tap on its collider goes to the current state's touchDown.
/// Everything is set up in Awake or lazily: subclasses skip base.Start and hide OnEnable/OnDisable.
/// </summary>
public class SCTouchObject : MonoBehaviour {

	/// <summary>
	/// Common base of every BaseState&lt;T&gt;, so one machine takes states written for any owner type.
	/// </summary>
	public class BaseState : SCState<SCTouchObject> {
		/// <summary>
		/// A tap on the owner. The default ignores it (false: the touch goes on to objects behind).
		/// </summary>
		public virtual bool touchDown(Vector3 t){
			return false;
		}
	}

	/// <summary>
	/// State with a typed owner, cast when read. The machine sets it before Enter.
	/// </summary>
	public class BaseState<T> : BaseState where T : SCTouchObject {
		protected new T Target {
			get { return (T)base.Target; }
		}
	}

	/// <summary>
	/// A job run by a CommandCenter every update until it calls Close.
	/// </summary>
	public class Command : SCCommand<SCTouchObject> {}

	/// <summary>
	/// Runs its commands side by side on each Update(owner).
	/// </summary>
	public class CommandCenter : SCCommandList<SCTouchObject> {}

	public class FSM : SCStateMachine<SCTouchObject, BaseState> {
		public FSM(SCTouchObject owner) : base(owner){}
	}

	Transform m_Self;
	FSM m_FSM;
	bool m_Started;

	public Transform Self {
		get {
			if(!m_Self) m_Self = transform;
			return m_Self;
		}
	}

	/// <summary>
	/// Made on first use. Before the object's first Update (Start not run yet) a new state's
	/// Enter waits for that Update and runs before its first Execute.
	/// </summary>
	protected FSM MainFSM {
		get {
			if(m_FSM == null)
			{
				m_FSM = new FSM(this);
				m_FSM.DeferEnter = !m_Started;
			}
			return m_FSM;
		}
	}

	protected virtual void Awake(){
		SCTouchDispatcher.Register(this);
	}

	protected virtual void Start(){}

	void Update(){
		if(!m_Started)
		{
			m_Started = true;
			SCTouchDispatcher.Register(this);
			MainFSM.DeferEnter = false;
			MainFSM.EnterWaiting();
		}
		OnUpdate();
	}

	void OnDestroy(){
		SCTouchDispatcher.Unregister(this);
	}

	/// <summary>
	/// Per-frame tick: the current state's Execute.
	/// </summary>
	public virtual void OnUpdate(){
		MainFSM.SMUpdate();
	}

	/// <summary>
	/// A touch began on this object's collider at world point t; the current state decides.
	/// </summary>
	public virtual bool OnTouchDown(Vector3 t){
		BaseState s = MainFSM.CurrentState();
		if(s != null)
			return s.touchDown(t);
		return false;
	}

	/// <summary>
	/// True on phones and tablets.
	/// </summary>
	public bool IsTouchDevice(){
		return Application.platform == RuntimePlatform.IPhonePlayer
			|| Application.platform == RuntimePlatform.Android;
	}

	/// <summary>
	/// Turns about z so the local x axis points at p; a point on top of the object keeps the angle.
	/// </summary>
	public void LookAt2D(Vector3 p){
		SCTouch2D.LookAt2D(Self, p);
	}

	/// <summary>
	/// Sets x and y; z stays.
	/// </summary>
	public void setPosition2D(Vector3 p){
		SCTouch2D.setPosition2D(Self, p);
	}
}
