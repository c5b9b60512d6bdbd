using UnityEngine;

/// <summary>
/// Asset shipped in the Baby2Home bundle: the C# script files that Baby2HomeAdAI compiles and runs.
/// </summary>
public class Baby2Data : ScriptableObject {
	public TextAsset[] m_CSAsset;
}
