using System;
using UnityEngine;

/// <summary>
/// The end-of-game celebration over the whole screen. Holder shows it for a while, then removes it
/// and calls onDone. The art is not part of this build, so it shows as an object named
/// "IWGameFullScreenEffect" and one log line "[celebration] <level> <seconds>s".
/// Callers play their own *_qingzhu cue next to the call (GL11 plays it in onDone).
/// </summary>
public class IWGameFullScreenEffect : MonoBehaviour {

	/// <summary>
	/// Seconds shown when Holder is given -1 (or any negative time).
	/// </summary>
	public const float DefaultTime = 3f;

	float m_EndTime;
	Action m_OnDone;

	/// <summary>
	/// The effect belongs to the level: loading another level removes it and onDone is not called.
	/// It runs on unscaled time.
	/// </summary>
	public static void Holder(float time = -1f, Action onDone = null){
		if (time < 0f) time = DefaultTime;
		GameObject go = new GameObject(typeof(IWGameFullScreenEffect).Name);
		IWGameFullScreenEffect effect = go.AddComponent<IWGameFullScreenEffect>();
		effect.m_EndTime = Time.realtimeSinceStartup + time;
		effect.m_OnDone = onDone;
		Debug.Log("[celebration] " + Application.loadedLevelName + " " + time + "s");
	}

	void Update(){
		if (Time.realtimeSinceStartup < m_EndTime) return;
		// Cleared first, so the callback runs once even if it throws.
		Action done = m_OnDone;
		m_OnDone = null;
		enabled = false;
		Destroy(gameObject);
		if (done != null) done();
	}
}
