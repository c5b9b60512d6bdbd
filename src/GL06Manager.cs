/*
 * Single coordinator for the scene: 1 s after Start it broadcasts BEGIN_PLAY, which starts the
 * food, player and tray. It reports overall progress from the player's ratio and tells the player
 * which food is held. It spawns the eat effect, and on GAME_ANT_BECOME it turns on child objects
 * under the object found by name.
 */
using UnityEngine;
using System.Collections.Generic;

public class GL06Manager : AntTouchBase<GL06Manager>
{
	public GL06Player m_Player;
	public List<GL06Food> m_GLFoods;
	public GameObject m_EatEffect;

	protected override void Start ()
	{
		base.Start ();
		// The 1 s delay lets the other objects register their BEGIN_PLAY listeners in OnEnable
		// first.
		WaitGoToDoing (1f,OnControlToPlay01);
	}


	void OnControlToPlay01 ()
	{
		IWGameEventMgr.Instance.Broadcast (GLEventDefine.BEGIN_PLAY);
	}

	public float getCompleteProcess ()
	{
		// Ratio of satisfaction to its maximum; it can pass 1 (9 + 2 gives 1.1), and foods test it
		// with >= 1.
		return m_Player.getBaohedu();
	}

	public void EatEffectFromPosition ()
	{
		// Always spawns at this fixed point near screen centre; the clone is destroyed after 1 s.
		Vector3 p = new Vector3 (0, 0.11f, -1);
		GameObject effect = Instantiate(m_EatEffect) as GameObject;
		effect.transform.position = p;
		Destroy(effect,1f);
	}

	public GL06Food IsSomethingFoodTakeuped ()
	{
		// Returns the first held food in list order, or null; the player's RunState polls this
		// each frame until it gets one.
		foreach (var item in m_GLFoods) {
			if(item.IsTakeuped())
			{
				return item;
			}
		}
		return null;
	}

	public void OnShowFxForBecome ()
	{
		GameObject yanhua = GameObject.Find("__").transform.Find ("GL06_AntBadyFX4").gameObject;
		yanhua.SetActive(true);
	}

	protected override void OnEnable ()
	{
		base.OnEnable ();
		IWGameEventMgr.Instance.AddListener (GLEventDefine.GAME_ANT_BECOME, OnEventGameBecome);
	}
	
	protected override void OnDisable ()
	{
		base.OnDisable ();
		IWGameEventMgr.Instance.RemoveListener (GLEventDefine.GAME_ANT_BECOME, OnEventGameBecome);
	}

	void OnEventGameBecome (IWGameEvent T)
	{
		IWSound.weishi_bianyong();
		GameObject pupa = GameObject.Find ("__").transform.Find ("GL06_AntPupa").gameObject;
		pupa.SetActive (true);
	}

	void OnLongjuanFeng ()
	{
		GameObject longjuanfeng = GameObject.Find("__").transform.Find("GL06_AntBadyFX3").gameObject;
		longjuanfeng.SetActive(true);
		longjuanfeng.transform.position = new Vector3(0, 0.5f, 0);
		// Keeps the effect up for 3 s, then hides it and shows the adult.
		WaitGoToDoing(3f, ()=>
		               {
			                longjuanfeng.SetActive(false);
			                OnShowLastBaby();
		                });
	}

	public void OnShowLastBaby ()
	{
		GameObject lastAnt = GameObject.Find("__").transform.Find("GL06_AdultAntBady").gameObject;
		lastAnt.SetActive(true);
		WaitGoToDoing(1f,()=>
		               {
			                IWGameFullScreenEffect.Holder(-1,null);
			                IWSound.weishi_qingzhu();
		                });
	}
}
