using UnityEngine;

/// <summary>
/// Snapshot of a transform's local pose; ValueTo writes it back.
/// </summary>
public class SCTransform {
	Vector3 m_LocalPosition;
	Vector3 m_LocalEulerAngles;
	Vector3 m_LocalScale;

	public SCTransform(Transform t){
		m_LocalPosition = t.localPosition;
		m_LocalEulerAngles = t.localEulerAngles;
		m_LocalScale = t.localScale;
	}

	public void ValueTo(Transform t){
		t.localPosition = m_LocalPosition;
		t.localEulerAngles = m_LocalEulerAngles;
		t.localScale = m_LocalScale;
	}
}
