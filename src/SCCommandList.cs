using System.Collections.Generic;

/// <summary>
/// A job for a command list: Execute runs on every update of the list until it calls Close.
/// Base of SCCommand, SCFSMBase.Command and SCTouchObject.Command.
/// </summary>
public class SCCommand<T> {
	internal bool m_Closed;

	public virtual void Execute(T target){}

	/// <summary>
	/// Marks the job finished; the list drops it after the current pass. The rest of Execute
	/// still runs.
	/// </summary>
	protected void Close(){
		m_Closed = true;
	}
}

/// <summary>
/// Runs all its commands on each Update(owner), side by side. Commands added during a pass
/// start at the next one; Clear drops them all, also in the middle of a pass.
/// </summary>
public class SCCommandList<T> {
	List<SCCommand<T>> m_Commands = new List<SCCommand<T>>();
	int m_Clears;

	/// <summary>
	/// While true, Update does nothing.
	/// </summary>
	public bool Pause { get; set; }

	public void AddCommand(SCCommand<T> c){
		if(c != null) m_Commands.Add(c);
	}

	public void Clear(){
		m_Commands.Clear();
		m_Clears++;
	}

	public void Update(T owner){
		if(Pause) return;
		SCCommand<T>[] pass = m_Commands.ToArray();
		int clears = m_Clears;
		for(int i = 0; i < pass.Length; i++)
		{
			if(clears != m_Clears) break;
			if(!pass[i].m_Closed) pass[i].Execute(owner);
		}
		m_Commands.RemoveAll(IsClosed);
	}

	static bool IsClosed(SCCommand<T> c){
		return c.m_Closed;
	}
}
