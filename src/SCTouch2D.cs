using UnityEngine;

/// <summary>
/// Touchable 2D object with a one-slot state machine. Unity's Update calls OnUpdate, whose base
/// runs the current state's Execute. Taps on the object's Collider2D reach OnTouchDown through
/// SCTouchDispatcher; an accepted tap then sends touchMove/touchOver to the current state.
/// Everything is set up in Awake or lazily: subclasses skip base.Start and hide OnEnable/OnDisable.
/// </summary>
public class SCTouch2D : MonoBehaviour {

	/// <summary>
	/// Empty state: ignores ticks, accepts a touch-down and does nothing with the moves.
	/// </summary>
	public class BaseState {
		// The owner, stored untyped; IBaseState casts it when read.
		internal SCTouch2D m_StateOwner;

		/// <summary>
		/// Only stores the owner (GL10PlayerB calls it every idle frame).
		/// </summary>
		public virtual void Enter(SCTouch2D target){
			m_StateOwner = target;
		}
		public virtual void Execute(SCTouch2D target){}
		public virtual void Exit(SCTouch2D target){}

		/// <summary>
		/// true keeps the touch: touchMove and touchOver follow.
		/// </summary>
		public virtual bool touchDown(Vector3 t){
			return true;
		}
		public virtual bool touchMove(Vector3 t){
			return true;
		}
		public virtual void touchOver(Vector3 t){}
	}

	/// <summary>
	/// State with a typed owner. The cast happens when Target is read, never in Enter: a state
	/// may be entered on an owner of another type as long as it does not read Target.
	/// </summary>
	public class IBaseState<T> : BaseState where T : SCTouch2D {
		protected T Target {
			get { return (T)m_StateOwner; }
		}
	}

	Transform m_Self;
	Collider2D m_Collider2D;
	Animator m_Animator;
	BaseState m_State;
	// A state changed to before the first Update: its Enter waits for that Update.
	BaseState m_WaitEnter;
	bool m_Started;

	public Transform Self {
		get {
			if(!m_Self) m_Self = transform;
			return m_Self;
		}
	}

	protected virtual void Awake(){
		SCTouchDispatcher.Register(this);
	}

	protected virtual void Start(){}

	void Update(){
		if(!m_Started)
		{
			// Start has run by now, so a state set before it can be entered.
			m_Started = true;
			SCTouchDispatcher.Register(this);
			EnterWaitingState();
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
		EnterWaitingState();
		if(m_State != null)
			m_State.Execute(this);
	}

	/// <summary>
	/// A touch began on this object's collider at world point t. true captures the touch.
	/// </summary>
	public virtual bool OnTouchDown(Vector3 t){
		if(m_State != null)
			return m_State.touchDown(t);
		return false;
	}

	internal void TouchMove(Vector3 t){
		if(m_State != null)
			m_State.touchMove(t);
	}

	internal void TouchOver(Vector3 t){
		if(m_State != null)
			m_State.touchOver(t);
	}

	/// <summary>
	/// Exits the old state, switches at once, gives the new state its owner, then enters it.
	/// Before the object's first Update (Start not run yet) the Enter waits for that Update and
	/// runs before its first Execute. null leaves no state.
	/// </summary>
	public void ChangToState(BaseState s){
		BaseState old = m_State;
		if(old != null)
		{
			// A state still waiting for its Enter was never entered, so it is not exited.
			if(old == m_WaitEnter) m_WaitEnter = null;
			else old.Exit(this);
		}
		m_State = s;
		if(s == null) return;
		s.m_StateOwner = this;
		if(m_Started) s.Enter(this);
		else m_WaitEnter = s;
	}

	void EnterWaitingState(){
		BaseState s = m_WaitEnter;
		if(s == null) return;
		m_WaitEnter = null;
		if(s == m_State) s.Enter(this);
	}

	public BaseState getCurrentState(){
		return m_State;
	}

	public T getCurrentState<T>() where T : BaseState {
		return m_State as T;
	}

	public Vector3 Position {
		get { return Self.position; }
		set { Self.position = value; }
	}

	public Vector3 Scale {
		get { return Self.localScale; }
		set { Self.localScale = value; }
	}

	public Vector3 LerpPosition(Vector3 to, float t){
		Self.position = Vector3.Lerp(Self.position, to, t);
		return Self.position;
	}

	/// <summary>
	/// Lerps x and y only; z stays.
	/// </summary>
	public Vector3 LerpPosition2D(Vector3 to, float t){
		Vector3 p = Self.position;
		Vector3 q = Vector3.Lerp(p, to, t);
		q.z = p.z;
		Self.position = q;
		return q;
	}

	public float Distance2D(Vector3 p){
		Vector3 s = Self.position;
		return Vector2.Distance(new Vector2(s.x, s.y), new Vector2(p.x, p.y));
	}

	public void setPosition2D(Vector3 p){
		setPosition2D(Self, p);
	}

	// Shared with SCTouchObject.
	internal static void setPosition2D(Transform self, Vector3 p){
		p.z = self.position.z;
		self.position = p;
	}

	public void setPositionDepth(float z){
		Vector3 p = Self.position;
		p.z = z;
		Self.position = p;
	}

	/// <summary>
	/// Turns about z so the local x axis points at p; a point on top of the object keeps the angle.
	/// </summary>
	public void LookAt2D(Vector3 p){
		LookAt2D(Self, p);
	}

	// Shared with SCTouchObject.
	internal static void LookAt2D(Transform self, Vector3 p){
		Vector3 d = p - self.position;
		if(d.x * d.x + d.y * d.y < 0.0000001f) return;
		Vector3 e = self.localEulerAngles;
		e.z = Mathf.Atan2(d.y, d.x) * Mathf.Rad2Deg;
		self.localEulerAngles = e;
	}

	/// <summary>
	/// Looked up lazily: BlockManager adds the collider after the Block.
	/// </summary>
	public Collider2D SCollider2D {
		get {
			if(!m_Collider2D) m_Collider2D = GetComponent<Collider2D>();
			return m_Collider2D;
		}
	}

	public Collider2D getCollision2D(){
		return SCollider2D;
	}

	/// <summary>
	/// Ends the touch this object holds: no more touchMove or touchOver for this press.
	/// </summary>
	public void ReleaseTouchEvent(){
		SCTouchDispatcher.Release(this);
	}

	/// <summary>
	/// Takes no more touches: the collider is disabled.
	/// </summary>
	public void CloseTouchEvent(){
		Collider2D c = SCollider2D;
		if(c) c.enabled = false;
	}

	public Animator getAnimator(){
		if(!m_Animator)
		{
			m_Animator = GetComponent<Animator>();
			if(!m_Animator)
			{
				Animator[] all = GetComponentsInChildren<Animator>(true);
				if(all != null && all.Length > 0) m_Animator = all[0];
			}
		}
		return m_Animator;
	}
}
