using UnityEngine;

/// <summary>
/// A job for the global SCCommandCenter: Execute runs every frame until it calls Close.
/// </summary>
public class SCCommand {
	internal bool m_Closed;

	/// <summary>
	/// target is the center's runner object.
	/// </summary>
	public virtual void Execute(MonoBehaviour target){}

	/// <summary>
	/// Marks the job finished; the center drops it after this frame's pass.
	/// </summary>
	protected void Close(){
		m_Closed = true;
	}
}
