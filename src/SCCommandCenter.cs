using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Global command runner. AddCommand makes, on first use, a hidden object kept across levels,
/// whose Update runs every live command each frame, side by side, and drops the closed ones.
/// Commands added during a pass start the next frame.
/// </summary>
public class SCCommandCenter : MonoBehaviour {

	static SCCommandCenter s_Runner;

	List<SCCommand> m_Commands = new List<SCCommand>();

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
		if(c != null) Runner.m_Commands.Add(c);
	}

	void Update(){
		SCCommand[] pass = m_Commands.ToArray();
		for(int i = 0; i < pass.Length; i++)
		{
			if(!pass[i].m_Closed) pass[i].Execute(this);
		}
		m_Commands.RemoveAll(IsClosed);
	}

	static bool IsClosed(SCCommand c){
		return c.m_Closed;
	}
}
