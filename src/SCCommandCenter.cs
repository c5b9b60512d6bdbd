using UnityEngine;

/// <summary>
/// Global command runner. AddCommand makes, on first use, a hidden object kept across levels,
/// whose Update runs every live command each frame, side by side, and drops the closed ones.
/// Commands added during a pass start the next frame.
/// </summary>
public class SCCommandCenter : MonoBehaviour {

	static SCCommandCenter s_Runner;

	SCCommandList<MonoBehaviour> m_Commands = new SCCommandList<MonoBehaviour>();

	static SCCommandCenter Runner {
		get {
			if(!s_Runner)
			{
				GameObject go = new GameObject("SCCommandCenter");
				DontDestroyOnLoad(go);
				s_Runner = go.AddComponent<SCCommandCenter>();
			}
			return s_Runner;
		}
	}

	public static void AddCommand(SCCommand c){
		Runner.m_Commands.AddCommand(c);
	}

	void Update(){
		m_Commands.Update(this);
	}
}
