using UnityEngine;

/// <summary>
/// Plain (not a MonoBehaviour) logic object that its owner ticks with Update(deltaTime); it can be
/// made with new or kept as a serialized field. Its jobs run as Commands in a CommandCenter.
/// </summary>
[System.Serializable]
public class SCFSMBase {

	/// <summary>
	/// A job run by a CommandCenter every update until it calls Close.
	/// </summary>
	public class Command : SCCommand<SCFSMBase> {}

	/// <summary>
	/// Runs its commands side by side on each Update(owner).
	/// </summary>
	public class CommandCenter : SCCommandList<SCFSMBase> {}

	public virtual void Update(float deltaTime){}

	/// <summary>
	/// Object.Instantiate, for subclasses, which are not UnityEngine objects.
	/// </summary>
	protected static Object Instantiate(Object original){
		return Object.Instantiate(original);
	}
}
