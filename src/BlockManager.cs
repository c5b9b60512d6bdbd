/*
 * Owns one puzzle layout. Start turns each listed GameObject into a Block with a trigger collider
 * and a background sprite. OnEnterSelf moves the layout into view and stages the pieces in over
 * time. Pieces report back as they are placed, and once the list empties the layout notifies
 * Game02Mgr. It also provides random scatter poses.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BlockManager : AntTouchBase {
	List<Block> m_ListChild = new List<Block>();
	public List<GameObject> m_Blocks;
	Game02Mgr g_manager;
	public void OnEnterSelf(Game02Mgr mgr)
	{
		g_manager = mgr;
		transform.position = Vector3.zero;
		StartCoroutine(ContinueToSend());
	}
	// 退出这个看管范围
	public void OnExitSelf()
	{
		transform.position = Vector3.up*10;
	}
	protected override void Start ()
	{
		// Walks backwards, so m_ListChild ends up reversed, but each background index still
		// matches its own GameObject's index.
		int i = m_Blocks.Count;
		while(i-->0)
		{
			GameObject go = m_Blocks[i];
			Block block = go.AddComponent<Block>();

			BoxCollider2D c = go.AddComponent<BoxCollider2D>();
			c.isTrigger = true;
			
			GameObject bg = Game02Mgr.Single.getTextureBg(i);
			bg.transform.parent = go.transform;
			bg.transform.localPosition = new Vector3(0,0,0.001f);
			m_ListChild.Add(block);
		}
	}
	/// <summary>
	/// Scatter and hide all pieces, wait 0.3 s, show one every 0.2 s, then wait 0.2 s before making
	/// all touchable and sorting depths. For example, five pieces take 0.3 + 5*0.2 + 0.2 = 1.5 s.
	/// </summary>
	IEnumerator ContinueToSend()
	{
		foreach(Block e in m_ListChild)
		{
			e.OnBeforeShow();
		}
		yield return new WaitForSeconds(0.3f);
		foreach(Block e in m_ListChild)
		{
			e.ReadyBeginPlay(this);
			IWSound.pingtu_pingtukuai_jinru();
			yield return new WaitForSeconds(0.2f);
		}
		yield return new WaitForSeconds(0.2f);
		foreach(Block e in m_ListChild)
		{
			e.BeginToTouchPlay();
		}
		SortBlockDepth();
	}
	protected class DepthComparer : IComparer<Block>
	{

		public int Compare (Block x, Block y)
		{
			float t = x.Self.position.z - y.Self.position.z;
			if(t > 0)return 1;
			if(t < 0)return -1;
			return 0;
		}
	}
	public void SortBlockDepth() // 块状排序 需要重新定义深度
	{
		m_ListChild.Sort(new DepthComparer());
		int i = m_ListChild.Count;
		// Index i gets -0.5 + 0.01*i, so the smallest z gets -0.5; three pieces get -0.5, -0.49
		// and -0.48, keeping their order.
		while(i-- >0) // 已经按照从小到大排序了。再给每个设置值
		{
			m_ListChild[i].TellDepthChanged(-0.5f + 0.01f*i);
		}
	}
	public void MSGCompleteOne(Block block)
	{
		m_ListChild.Remove(block);

		// Only placed pieces are removed, so this fires when the last one lands.
		if(m_ListChild.Count <= 0)
		{
			if(Debug.isDebugBuild)
			Debug.Log("完成拼图");
			if(g_manager)
				g_manager.MSGComplete(this);
		}
	}


	/// 全局的静态方法。获取一个位置点
	public static Vector3 getRandomPos()
	{
		float w = Game02Mgr.Single.IWCamera.HalfWidth - 0.1f;
		float h = Game02Mgr.Single.IWCamera.HalfHeight - 0.1f;
		// Regions are 0 left, 1 right, 2 top and 3 bottom, leaving the central box x ±2.83, y
		// ±1.98 empty; w and h keep a 0.1 margin from the camera edges.
		int region = Random.Range(0,4);
		Vector3 pos;
		switch(region)
		{
		case 0:
			pos = new Vector3(Random.Range(-w,-2.83f),Random.Range(-2f,2f),0);
			break;
		case 1:
			pos = new Vector3(Random.Range(+2.83f,w),Random.Range(-2f,2f),0);
			break;
		case 2:
			pos = new Vector3(Random.Range(-2.83f,2.83f),Random.Range(1.98f,h),0);
			break;
		default:
			pos = new Vector3(Random.Range(-2.83f,2.83f),Random.Range(-h,-1.98f),0);
			break;
		}
		return pos;
	}
	public static Vector3 getRandomV()
	{
		return new Vector3(0,0,Random.Range(0,360)); 
	}
}
