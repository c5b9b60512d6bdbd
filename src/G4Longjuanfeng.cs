/*
 * A tornado obstacle: touching the player hands the player to its tornado handling. While the game
 * runs, the sound plays once, when the tornado first crosses inside the right screen edge.
 */
using UnityEngine;

public class G4Longjuanfeng : G4Enemy {

	private AudioSource m_Sound;
	private bool m_isHadPlaySound = false;

	protected override void OnHitPlayer (Collider2D player)
	{
		// 让玩家进入龙卷风的状态
		G4Manager.Single.m_Player.HandleToLongjuanfeng();
	}
	public override void OnUpdate ()
	{
		base.OnUpdate ();
		if(IsIWGameRunning() && !m_isHadPlaySound)
		{
			// 在屏幕范围内
			if(Self.position.x < IWCamera.Instance.HalfWidth)
			{
				PlaySound();
				m_isHadPlaySound = true;
			}
		}

	}
	void PlaySound()
	{
		InitSound();
		if(!m_Sound.isPlaying)
			m_Sound.Play();
	}
	void StopSound()
	{
		InitSound();
		if(m_Sound.isPlaying)
			m_Sound.Stop();
	}
	/// <summary>
	/// The source is fetched lazily after IWSound sets up the clip, and looping is off, so it plays
	/// once.
	/// </summary>
	void InitSound()
	{
		if(!m_Sound)
		{
			IWSound.feixing_longjuanfen_daiji(gameObject);
			m_Sound = gameObject.audio;
			m_Sound.loop = false;
		}
	}
}
