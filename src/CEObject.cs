using UnityEngine;

/// <summary>
/// Base MonoBehaviour of CEGameBase: overridable Awake and Update.
/// </summary>
public class CEObject : MonoBehaviour {
	protected virtual void Awake(){}
	protected virtual void Update(){}
}
