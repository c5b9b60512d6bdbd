/*
 * Runs the grid level as a chain of broadcast events on a 7-row by 12-column grid of blocks kept
 * in m_Map, with path progress kept in m_Data. ACTION_ENTER reveals the grid, then
 * SHOW_BY_JUMP_FRONT shows the hole, the food at the path's tail and the AI. PLAYER_START flashes
 * the AI's path, and SHOW_BY_AI_END brings in the player. A wrong step broadcasts HOLE_WRONG_LATER
 * and then RESET_GAME, which resets m_Data and re-enters the grid, while FINISH_ONCE_PLAY swaps
 * the player and AI for the together object. OnCompleteOnceFood either replays the hole sequence
 * or starts the ending.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GL12Manager : AntBase<GL12Manager> 
{

	//顶点开始的位置
	public readonly Vector3 LeftTopPoint = new Vector3(-3.23f, 1.74f, 0);
	public readonly float IntervalDistance = 0.59f;
	public readonly int MaxVertical = 7;
	public readonly int MaxHorizontal = 12;

	Map m_Map;
	GL12Data m_Data;
	
	/// <summary>
	/// Row i moves down and column j moves right from LeftTopPoint by IntervalDistance each;
	/// getPoint(6, 11), the last cell, gives (-3.23 + 6.49, 1.74 - 3.54) = (3.26, -1.80).
	/// </summary>
	public Vector3 getPoint(int i, int j)
	{
		return LeftTopPoint + new Vector3(j*IntervalDistance, -i*IntervalDistance, 0);
	}
	public bool getIndexFromPoint(Vector3 p, out int y, out int x)
	{
		// Half a cell is added so a tap rounds to the nearest column or row (rows count
		// downward); flooring makes a point more than half a cell left of or above the grid
		// negative, so the bounds below reject it.
		x = Mathf.FloorToInt((p.x - LeftTopPoint.x + IntervalDistance * 0.5f)/IntervalDistance);
		y = Mathf.FloorToInt((LeftTopPoint.y - p.y + IntervalDistance * 0.5f)/IntervalDistance);
		// Example: p = (0, 0) gives x = floor(3.525 / 0.59) = 5 and y = floor(2.035 / 0.59) = 3,
		// the cell getPoint(3, 5) centres at (-0.28, -0.03); y is the row and x the column.
		if(x < 0 || x >= MaxHorizontal ) return false;
		if(y <0 || y >= MaxVertical) return false;
		return true;
	}
	/// <summary>
	/// Masks the block under the p-th entry of the current path; p must lie within the path and the
	/// grid reveal must already have created that block.
	/// </summary>
	public void MaskLight(int p, GL12Block.MaskLight m = GL12Block.MaskLight.Blue)
	{
		m_Map.map[m_Data.getCurrentPath()[p, 0], m_Data.getCurrentPath()[p, 1]].Mask(m);
	}
	public void MaskLightAtDirection(int x, int y, GL12Block.MaskLight m = GL12Block.MaskLight.Blue)
	{
		// x is the row and y the column; off-grid cells are ignored, so callers may pass
		// neighbours of edge cells.
		if(x < 0 || x>= MaxVertical || y < 0 || y>= MaxHorizontal)
			return;
		
		m_Map.map[x, y].Mask(m);
		
	}

	/// <summary>
	/// The broadcast PLAYER_START is answered here by starting WaitTwinkleTwinkle.
	/// </summary>
	public void MSGOnAIFirstFinish()
	{
		IWGameEventMgr.Instance.Broadcast(EVENT_CODE.PLAYER_START);
	}
	
	//ai start
	public Vector3 getHolePosition()
	{
		return GL12Resource.Single.getHole().Self.TransformPoint(Vector3.down*0.2f);
	}

	AudioSource m_AntStepSound;
	AudioSource AntStepSound
	{
		get{
			// Built on first use as a child of this object, and rebuilt if destroyed; with loop
			// off, PlayAntStepSound, called on each frame the player moves, restarts it only after
			// the clip ends.
			if(!m_AntStepSound)
			{
				GameObject stepSound = new GameObject("AntStepSound");
				stepSound.transform.parent = Self;
				
				IWSound.FM_mayi_zoulu(stepSound);
				m_AntStepSound = stepSound.audio;
				m_AntStepSound.loop = false;
			}
			return m_AntStepSound;
		}
	}

	public void PlayAntStepSound()
	{
		if(!AntStepSound.isPlaying)
		{
			AntStepSound.Play();
		}
	}
	public void StopAntStepSound()
	{
		if(AntStepSound.isPlaying)
		{
			AntStepSound.Stop();
		}
	}

	//ai end

	public void OnCompleteOnceFood()
	{
		int[,] path  = m_Data.getCurrentPath();
	
		 int c = path.GetLength(0);
		// Marks every cell of the current path with the Source mask, walking from the last entry
		// to the first.
		while(c-- >0)
		{
			m_Map.map[ path[c, 0], path[c,1] ].Mask(GL12Block.MaskLight.Source);
		}

		// On true the ending starts; otherwise SHOW_BY_JUMP_FRONT replays the hole, food and AI
		// sequence.
		if(m_Data.NextPathComplete())
		{
			IWGameEventMgr.Instance.Broadcast(EVENT_CODE.ACTION_ENTER_BEFORE_LAST);
		}
		else
		{
			IWGameEventMgr.Instance.Broadcast(EVENT_CODE.SHOW_BY_JUMP_FRONT);
		}
	}

	protected override void Start ()
	{
		base.Start();

		// Both exist before the delayed ACTION_ENTER, whose handlers read them.
		m_Map = new Map(MaxVertical, MaxHorizontal);
		m_Data = new GL12Data();
		
		WaitGoToDoing(1f, () => {
			IWGameEventMgr.Instance.Broadcast(EVENT_CODE.ACTION_ENTER);
		});
	}

	protected override void OnEnable ()
	{
		base.OnEnable ();
		// Each listener added here has a matching removal in OnDisable; keep the two lists in
		// step.
		IWGameEventMgr.Instance.AddListener(EVENT_CODE.ACTION_ENTER, OnEventGameBlockEnter);
		IWGameEventMgr.Instance.AddListener(EVENT_CODE.SHOW_BY_JUMP_FRONT, OnEventShowHole);

		//ai start
		IWGameEventMgr.Instance.AddListener(EVENT_CODE.PLAYER_START, OnEventAIFinish);
		IWGameEventMgr.Instance.AddListener(EVENT_CODE.SHOW_BY_AI_END, OnEventShowPlayer);
		IWGameEventMgr.Instance.AddListener(EVENT_CODE.WRONG_AT_FRONT, OnEventWrongStep);
		IWGameEventMgr.Instance.AddListener(EVENT_CODE.FINISH_ONCE_PLAY, OnEventPlayerFinish);
		IWGameEventMgr.Instance.AddListener(EVENT_CODE.HOLE_WRONG_LATER, OnEventWrongLater);
		IWGameEventMgr.Instance.AddListener(EVENT_CODE.RESET_GAME, OnEventResetGame);
		IWGameEventMgr.Instance.AddListener(EVENT_CODE.ACTION_ENTER_BEFORE_LAST, OnEventGameCompleteBefore);
		IWGameEventMgr.Instance.AddListener(EVENT_CODE.ACTION_ENTER_LAST, OnEventGameComplete);
	}

	protected override void OnDisable ()
	{
		base.OnDisable ();
		IWGameEventMgr.Instance.RemoveListener(EVENT_CODE.ACTION_ENTER, OnEventGameBlockEnter);
		IWGameEventMgr.Instance.RemoveListener(EVENT_CODE.SHOW_BY_JUMP_FRONT, OnEventShowHole);

		//ai start
		IWGameEventMgr.Instance.RemoveListener(EVENT_CODE.PLAYER_START, OnEventAIFinish);
		IWGameEventMgr.Instance.RemoveListener(EVENT_CODE.SHOW_BY_AI_END, OnEventShowPlayer);
		IWGameEventMgr.Instance.RemoveListener(EVENT_CODE.WRONG_AT_FRONT, OnEventWrongStep);
		IWGameEventMgr.Instance.RemoveListener(EVENT_CODE.FINISH_ONCE_PLAY, OnEventPlayerFinish);
		IWGameEventMgr.Instance.RemoveListener(EVENT_CODE.HOLE_WRONG_LATER, OnEventWrongLater);
		IWGameEventMgr.Instance.RemoveListener(EVENT_CODE.RESET_GAME, OnEventResetGame);
		IWGameEventMgr.Instance.RemoveListener(EVENT_CODE.ACTION_ENTER_BEFORE_LAST, OnEventGameCompleteBefore);
		IWGameEventMgr.Instance.RemoveListener(EVENT_CODE.ACTION_ENTER_LAST, OnEventGameComplete);
	}

	void OnEventGameBlockEnter(IWGameEvent T)
	{
		IWSound.FM_gezi_shuaxin();

		StartCoroutine(waitShowBlockOneByOne(() => {
			IWGameEventMgr.Instance.Broadcast(EVENT_CODE.SHOW_BY_JUMP_FRONT);
		}));
	}
	
	void OnEventShowHole(IWGameEvent T)
	{
		GL12Resource.Single.getHole().OnShow();

		// 0.3 s after the hole shows, the food appears, and OnShowFood waits another 0.6 s before
		// the AI.
		WaitGoToDoing(0.3f, () => {
			IWGameEventMgr.Instance.Broadcast(EVENT_CODE.SHOW_BY_JUMP_BACK);
			OnShowFood();
		});


	}


	#region ai start
	void OnEventAIFinish(IWGameEvent T)
	{
		StartCoroutine(WaitTwinkleTwinkle());
	}
	
	void OnEventShowPlayer(IWGameEvent T)
	{
		IWSound.FM_mayi_chuxian();
		GL12Resource.Single.getPlayer().OnShowBegin(m_Data.getCurrentPath());
	}
	
	void OnEventWrongStep(IWGameEvent T)
	{
		IWSound.FM_gezi_diaoluo();
		
		if(Debug.isDebugBuild)
			Debug.Log("走错路子了");
		
		// Both timers start now: the fall begins 0.5 s after the wrong step and RESET_GAME lands
		// at 3 s, so objects fall for about 2.5 s.
		WaitGoToDoing(0.5f, () => {
			IWGameEventMgr.Instance.Broadcast(EVENT_CODE.HOLE_WRONG_LATER);
		});
		
		WaitGoToDoing(3, () => {
			IWGameEventMgr.Instance.Broadcast(EVENT_CODE.RESET_GAME);
		});
	}

	void OnEventWrongLater(IWGameEvent T)
	{
		
	}
	
	void OnEventResetGame(IWGameEvent T)
	{
		// The data is reset before the grid is re-entered 0.5 s later, so the next reveal runs on
		// the reset state.
		m_Data.Reset();
		WaitGoToDoing(0.5f, () => {
			
			IWGameEventMgr.Instance.Broadcast(EVENT_CODE.ACTION_ENTER);
		});
	}
	
	void OnEventPlayerFinish(IWGameEvent T)
	{
		if(Debug.isDebugBuild)
			Debug.Log("玩家路径完成");

		IWSound.FM_mayi_YES();

		//ai-remove
		GL12Resource.Single.getPlayer().gameObject.SetActive(false);
		// With the player, hides the AI and the current path's food, then shows the together
		// object at the player's position with that food's type and the same path.
		GL12Resource.Single.getAI().gameObject.SetActive(false);
		GL12Food f = GL12Resource.Single.getFood(m_Data.CurrentPath);
		f.gameObject.SetActive(false);


		GL12Together together = GL12Resource.Single.getTwo();
		together.gameObject.SetActive(true);
		together.setFood(f.m_Type);
		together.Self.position = GL12Resource.Single.getPlayer().Self.position;
		together.OnShowBegin(m_Data.getCurrentPath());

	}
	#endregion ai



	#region game-last
	void OnEventGameCompleteBefore(IWGameEvent T)
	{
		IWSound.FM_mayi_xiao();

	}

	void OnEventGameComplete(IWGameEvent T)
	{
		IWGameFullScreenEffect.Holder(-1);
		IWSound.FM_qingzhu();

	}

	#endregion


	#region CoroutineHolder
	
	IEnumerator waitShowBlockOneByOne(System.Action complete)
	{

		// Reveals one anti-diagonal (row + column = i) per step, 0.05 s apart: i runs from 0 to
		// 17, 18 steps of about 0.9 s.
		int max = MaxVertical + MaxHorizontal - 2;
		for(int i = 0; i <= max; i++)
		{
			// For i = 3 this shows (0,3), (1,2), (2,1), (3,0); rows stop at 6 once i reaches
			// MaxVertical.
			if(i < MaxHorizontal)
			{
				int lastRow = i >= MaxVertical ? MaxVertical - 1 : i;
				for(int row = 0; row <= lastRow; row++)
					this.ShowOneBlockAt(row, i - row);
			}
			else
			{
				// For i = 14, rows 3 to 6 give (3,11), (4,10), (5,9), (6,8); starting at i - 11
				// keeps the column at most 11. The split relies on MaxVertical not exceeding
				// MaxHorizontal.
				int firstRow = i - MaxHorizontal + 1;

				for(int row = firstRow; row < MaxVertical; row++)
					this.ShowOneBlockAt(row, i - row);
			}

			yield return new WaitForSeconds(0.05f);
		}

		complete();
	}
	
	void ShowOneBlockAt(int i, int j)
	{
		Vector3 p = getPoint(i, j);
		// A block is instantiated only the first time its cell is shown; reveals after RESET_GAME
		// reuse it.
		if(null == m_Map.map[i, j])
		{
			m_Map.map[i, j] = GL12Resource.Single.getBlock();
		}
		GL12Block block = m_Map.map[i, j];
		block.OnShowBlock(p);
	}

	void OnShowFood()
	{

		IWSound.FM_shiwu_chuxia();
		GL12Food f =  GL12Resource.Single.getFood(m_Data.CurrentPath);

		int i,j;
		m_Data.getTail(out i, out j);
		Vector3 p = getPoint(i, j);
		p.z = -1;

		// The food sits 0.3 above the tail cell and 0.9 outward: column 11 at x 3.26 gives 4.16,
		// column 0 at x -3.23 gives -4.13.
		f.OnShowFood(p + new Vector3(0.9f*(p.x > 1f ? 1 : -1), 0.3f, 0));

		WaitGoToDoing(0.6f, OnShowAI);
	}

	void OnShowAI()
	{
		IWSound.FM_mayi_chuxian();
		GL12Resource.Single.getAI().OnShowBegin(m_Data.getCurrentPath());
	}

	#region ai-path-effect
	IEnumerator WaitTwinkleTwinkle()
	{
		GL12Role AI = GL12Resource.Single.getAI();
		SpriteRenderer[] sp = AI.getChildSprites();
		
		yield return StartCoroutine( SCSpriteFadeIn._fadeIn(sp, 1, 0, 0.2f, () => {
		}));
		GL12Food food = GL12Resource.Single.getFood(m_Data.CurrentPath);
		AI.Self.position = food.Self.TransformPoint(food.Self.position.x > 0 ? -0.25f : 0.25f ,-0.28f, 0);
		if(AI.Self.position.x < 0)
			AI.Self.localScale = new Vector3(-1, 1, 1);
		else
			AI.Self.localScale = new Vector3(1, 1, 1);
		
		IWSound.FM_mayi_shanxian();
		
		SCSpriteFadeIn.setSpriteRenderAlpha(sp, 1);
		
		yield return StartCoroutine( SCSpriteFadeIn._fadeIn(sp, 0, 1, 0.2f, () => {
			
		}));

		List<GL12Block> pathBlocks = new List<GL12Block>();
		int[,] path = m_Data.getCurrentPath();
		 
		for(int i = 0; i < path.GetLength(0); i ++)
		{
			pathBlocks.Add( m_Map.map[ path[i, 0], path[i, 1] ] );
		}
		
		int count = 0;
		
		float time = 0f;
		
		while(true)
		{
			
			float deltaTime = Time.deltaTime;
			time += deltaTime;
			
			// Each half-second period shows the mask sprite for 0.25 s, then the light sprite; the
			// fourth period ends with count at 4, about 2 s of summed frame time.
			if(time > 0.5f)
			{
				count++;
				time = 0;
				if(count > 3)
					break;
			}
			if(time < 0.25f)
			{
				foreach(GL12Block b in pathBlocks)
					b.SetMaskSprite();
			}
			else 
			{
				foreach(GL12Block b in pathBlocks)
					b.SetLightSprite();
			}

			yield return new WaitForSeconds(deltaTime);
			
		}
		
		yield return new WaitForSeconds(0.5f);
		
		foreach(GL12Block b in pathBlocks)
			b.SetSourceSprite();
		
		// SHOW_BY_AI_END brings in the player on this same path.
		IWGameEventMgr.Instance.Broadcast(EVENT_CODE.SHOW_BY_AI_END);
		
	}
	#endregion


	#endregion


	/// <summary>
	/// Indexed [row, column].
	/// </summary>
	public class Map {
		public GL12Block[,] map;
		public Map(int rows, int columns)
		{
			map = new GL12Block[rows, columns];
		}

		/// <summary>
		/// The default cell (3, 5) matches the previous point GL12Player.OnShowBegin starts with.
		/// </summary>
		public void MaskHole(int i = 3, int j = 5)
		{
			MaskStep(i, j);
		}
		public void MaskStep(int i, int j)
		{
			map[i, j].Mask();
		}

		public bool IsMaskStep(int i, int j)
		{
			return map[i, j].IsMask();
		}
	}
}
