using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Plain (not a MonoBehaviour) logic object that its owner ticks with Update(deltaTime); it can be
/// made with new or kept as a serialized field. Its jobs run as Commands in a CommandCenter.
/// </summary>
[System.Serializable]
public class SCFSMBase {

	/// <summary>
	/// A job run by a CommandCenter every update until it calls Close.
	/// </summary>
	public class Command {
		internal bool m_Closed;

		public virtual void Execute(SCFSMBase target){}

		/// <summary>
		/// Marks the job finished; the center drops it after the current pass. The rest of
		/// Execute still runs.
		/// </summary>
		protected void Close(){
			m_Closed = true;
		}
	}

	/// <summary>
	/// Runs all its commands on each Update(owner), side by side. Commands added during a pass
	/// start at the next one; Clear drops them all, also in the middle of a pass.
	/// </summary>
	public class CommandCenter {
		List<Command> m_Commands = new List<Command>();
		int m_Clears;

		/// <summary>
		/// While true, Update does nothing.
		/// </summary>
		public bool Pause { get; set; }

		public void AddCommand(Command c){
			if(c != null) m_Commands.Add(c);
		}

		public void Clear(){
			m_Commands.Clear();
			m_Clears++;
		}

		public void Update(SCFSMBase owner){
			if(Pause) return;
			Command[] pass = m_Commands.ToArray();
			int clears = m_Clears;
			for(int i = 0; i < pass.Length; i++)
			{
				if(clears != m_Clears) break;
				if(!pass[i].m_Closed) pass[i].Execute(owner);
			}
			m_Commands.RemoveAll(IsClosed);
		}

		static bool IsClosed(Command c){
			return c.m_Closed;
		}
	}

	public virtual void Update(float deltaTime){}

	/// <summary>
	/// Object.Instantiate, for subclasses, which are not UnityEngine objects.
	/// </summary>
	protected static UnityEngine.Object Instantiate(UnityEngine.Object original){
		return UnityEngine.Object.Instantiate(original);
	}
}
