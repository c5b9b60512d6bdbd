using UnityEngine;
using System.Collections.Generic;

public class Game02Mgr : GameBaseMgr<Game02Mgr> {

	public List<BlockManager> m_BlockManager;// 存都多少种形状
	public Texture2D[] m_TextureBg;
	
	protected override void Start ()
	{
		base.Start();
		OnBeginGame();
	}
	/// <summary>
	///  开始游戏 如果所有的过 或者也没有过
	/// </summary>
	void OnBeginGame()
	{
		// 判断是否为0
		if(m_BlockManager.Count <= 0)
		{
			OnCompleteGame();
		}
		else 
		{
			NextLayout();
		}
	}
	// 完成游戏
	void OnCompleteGame()
	{
		if(Debug.isDebugBuild)
			Debug.Log("拼图游戏完成了");
		IWGameFullScreenEffect.Holder(-1f,null);
		IWSound.pingtu_qingzhu();
	}
	BlockManager currentBlockManager;
	void NextLayout()
	{
		// 首先让当前退出
		if(currentBlockManager)
			currentBlockManager.OnExitSelf();
		// 选择一个能够出
		// The chosen layout is removed so each layout is played at most once.
		int random = Random.Range(0,m_BlockManager.Count);
		currentBlockManager = m_BlockManager[random];
		// 存进去 然后移除
		m_BlockManager.RemoveAt(random);
		// 然后根据当前的控制器进入
		currentBlockManager.OnEnterSelf(this);
	}

	/// <summary>
	///  获取一个texture  生成一个带着背景的节点
	/// </summary>
	/// <returns>返回一个带着一个子节点的空节点</returns>
	public GameObject getTextureBg(int i)
	{
		// i must be a valid index into m_TextureBg; one texture per block.
		Texture2D texture = m_TextureBg[i];
		GameObject bg = new GameObject("BG"+i,typeof(SpriteRenderer));
		SpriteRenderer r = bg.GetComponent<SpriteRenderer>();
		r.sprite = Sprite.Create(texture,new Rect(0,0,texture.width,texture.height),new Vector2(0.5f,0.5f));
		return bg;
	}
	/// <summary>
	/// 完成了之后调用
	/// </summary>
	public void MSGComplete(BlockManager mgr)
	{
		m_BlockManager.Remove(mgr);
		if(m_G2Effect)
			StartCoroutine(m_G2Effect.beginToPlay(OnBeginGame));
		else
			OnBeginGame();
	}
	public G2Effect m_G2Effect;
}
