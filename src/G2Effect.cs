/*
 * Sweeps a particle emitter diagonally across the screen, then calls back. Init finds the top-left
 * corner of the orthographic view at z -5 and a unit direction toward the bottom-right. m_left and
 * m_right are distances along that diagonal.
 */
using UnityEngine;
using System.Collections;

public class G2Effect : AntBase {

	public float m_left;
	public float m_right;
	private Vector3 m_dir;
	private Vector3 m_topleft;

	protected override void Start ()
	{
		base.Start();
		Init();
	}
	/// <summary>
	/// 从左上方向右下方划过的粒子效果，结束后回调
	/// </summary>
	public IEnumerator beginToPlay(System.Action ok)
	{
		IWSound.pingtu_texiao_jieduanxing();
		particleSystem.enableEmission = true;
		if(!particleSystem.isPlaying)
			particleSystem.Play();
		transform.position = m_topleft + m_left * m_dir;
		Vector3 des = m_topleft + m_right * m_dir;
		// Lerping by deltaTime*2 slows near the end, so the loop stops within 0.5 units; emission
		// is turned off before ok runs.
		while(Vector3.Distance(transform.position,des) > 0.5f)
		{
			transform.position = Vector3.Lerp(transform.position,des,Time.deltaTime*2);
			yield return new WaitForSeconds(0.016f);
		}
		particleSystem.enableEmission = false;
		ok();
	}
	void Init()
	{
		Camera cam = Camera.main;
		float h = cam.orthographicSize;
		float w = h * cam.aspect;
		m_topleft = new Vector3(-w,h,-5f);
		m_dir = new Vector3(w,-h,0f);
		m_dir.Normalize();
	}
}
