using UnityEngine;

/// <summary>
/// A job for the global SCCommandCenter: Execute(target), target being the center's runner
/// object, runs every frame until it calls Close.
/// </summary>
public class SCCommand : SCCommand<MonoBehaviour> {
}
