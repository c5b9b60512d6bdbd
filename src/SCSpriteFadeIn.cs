using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// Alpha helpers for groups of SpriteRenderers.
/// </summary>
public static class SCSpriteFadeIn {

	/// <summary>
	/// Sets the alpha (clamped to 0..1) of every renderer; null entries are skipped.
	/// </summary>
	public static void setSpriteRenderAlpha(SpriteRenderer[] sprites, float alpha){
		if(sprites == null) return;
		alpha = Mathf.Clamp01(alpha);
		foreach(SpriteRenderer sp in sprites)
		{
			if(!sp) continue;
			Color c = sp.color;
			c.a = alpha;
			sp.color = c;
		}
	}

	/// <summary>
	/// Fades every SpriteRenderer under host from 0 to 1 in seconds, then calls done.
	/// </summary>
	public static void FadeIn(MonoBehaviour host, float seconds, Action done){
		SpriteRenderer[] sprites = host.GetComponentsInChildren<SpriteRenderer>(true);
		host.StartCoroutine(_fadeIn(sprites, 0f, 1f, seconds, done));
	}

	/// <summary>
	/// Coroutine: alpha goes from from to to over seconds (scaled time), then done is called.
	/// </summary>
	public static IEnumerator _fadeIn(SpriteRenderer[] sprites, float from, float to, float seconds, Action done){
		float time = 0f;
		setSpriteRenderAlpha(sprites, from);
		while(time < seconds)
		{
			yield return null;
			time += Time.deltaTime;
			setSpriteRenderAlpha(sprites, Mathf.Lerp(from, to, seconds > 0f ? time / seconds : 1f));
		}
		setSpriteRenderAlpha(sprites, to);
		if(done != null) done();
	}
}
