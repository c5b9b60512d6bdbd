using UnityEngine;
using System;

/// <summary>
/// Handle on one state of an Animator layer, given by SPAnimStateMgr. Play and CrossFade take
/// effect at the Animator's next update, as in Unity. Time marks go through StateMachineBehaviour,
/// which fires them from the Animator's state info each frame.
/// </summary>
public class SPAnimState {
	Animator m_Animator;
	string m_Name;
	int m_Layer;
	int m_Hash;

	internal SPAnimState(Animator animator, string stateName, int layer){
		m_Animator = animator;
		m_Name = stateName;
		m_Layer = layer;
		m_Hash = Animator.StringToHash(stateName);
	}

	public void Play(){
		if(m_Animator) m_Animator.Play(m_Name, m_Layer);
	}

	/// <summary>
	/// Plays from normalizedTime (0 restarts the clip).
	/// </summary>
	public void Play(float normalizedTime){
		if(m_Animator) m_Animator.Play(m_Name, m_Layer, normalizedTime);
	}

	public void CrossFade(float duration){
		if(m_Animator) m_Animator.CrossFade(m_Name, duration, m_Layer);
	}

	/// <summary>
	/// Whether the layer's current state is this one.
	/// </summary>
	public bool IsRunning(){
		if(!m_Animator) return false;
		return m_Animator.GetCurrentAnimatorStateInfo(m_Layer).nameHash == m_Hash;
	}

	/// <summary>
	/// Calls cb when playback of this state passes normalizedTime. loop: the time is taken within
	/// one cycle (clamped to 0..1) and the mark fires on every cycle, at 0 also on entry; otherwise
	/// it fires when the raw time passes it (it may be above 1), once per play of the state.
	/// </summary>
	public void addStateEvent(float normalizedTime, Action cb, bool loop = true){
		if(!m_Animator) return;
		StateMachineBehaviour.Get(m_Animator).addStateEvent(m_Hash, normalizedTime, cb, loop, m_Layer);
	}
}
