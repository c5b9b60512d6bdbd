/// <summary>
/// One-slot state machine. ChangeState exits the old state, switches at once, sets the new
/// state's Target to the owner and enters it; null leaves no state. SMUpdate runs the current
/// state's Execute.
/// </summary>
public class SCStateMachine<T,S> where S : SCState<T> {
	T m_Owner;
	S m_Current;
	// Set by an owner that has not started: Enter then waits for EnterWaiting or the next SMUpdate.
	internal bool DeferEnter;
	S m_WaitEnter;

	public SCStateMachine(T owner){
		m_Owner = owner;
	}

	public S CurrentState(){
		return m_Current;
	}

	public void ChangeState(S s){
		S old = m_Current;
		if(old != null)
		{
			// A state still waiting for its Enter was never entered, so it is not exited.
			if(old == m_WaitEnter) m_WaitEnter = null;
			else old.Exit(m_Owner);
		}
		m_Current = s;
		if(s == null) return;
		s.Target = m_Owner;
		if(DeferEnter) m_WaitEnter = s;
		else s.Enter(m_Owner);
	}

	/// <summary>
	/// Enters the state whose Enter was held back, if it is still current.
	/// </summary>
	internal void EnterWaiting(){
		S s = m_WaitEnter;
		if(s == null) return;
		m_WaitEnter = null;
		if(s == m_Current) s.Enter(m_Owner);
	}

	public void SMUpdate(){
		EnterWaiting();
		if(m_Current != null)
			m_Current.Execute(m_Owner);
	}
}
