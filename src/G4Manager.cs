/*
 * Singleton driving the flying stage. One second after Start, every player and the wife begin
 * flying. The guideline's first slide lets the player act, and DestroyFirstGuidelines starts the
 * petal collector and timed enemy spawning. Collecting the petals stops spawning and speeds up
 * active enemies and the player for the chase. OnPointHeart then stops everything and plays the
 * celebration. OnUpdate is skipped while paused and otherwise scrolls the background.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class G4Manager : GameBaseMgr<G4Manager> {


	public G4SplitJointMap mBackGround;

	public G4Player m_Player;
	public G4Player[] mManys;
	public G4PlayerWife m_Wife;

	/// <summary>
	/// AddOneEnemy indexes this list by the EnemyType value, so its order must follow the enum.
	/// </summary>
	public List<G4Enemy> m_Enemys; // 类型和订单要和枚举中的一致

	List<G4Enemy> m_ActiveEnemys = new List<G4Enemy>();
	public G4ShoujiHuaban m_G4ShoujiHuaban;
	public ParticleSystem G4_HeartSystem;

	protected enum EnemyType
	{
		T_Wuyun,
		T_Longjuanfeng,
		T_Pugongying,
		T_Huaban,
	}
	public class PlayData
	{
		public float chaseSpeed = 0;
		public float speed = 0.03f;
	}
	PlayData mPlayData;
	
	
	protected override void Start ()
	{
		base.Start();
		mPlayData = new PlayData();
		StartCoroutine(WaitToGamePlay(1f,()=>{

			IWSound.feixing_kaichang();
			foreach(G4Player player in mManys)
			{
				player.InitGameToFly();
			}
			m_Wife.InitGameToFly();
		}));
	}

	public float PlayerSpeed
	{
		get{ return mPlayData.speed;}
		set
		{ 
			mPlayData.speed = value;
		}
	}
	public PlayData Data
	{
		get
		{
			return mPlayData;
		}
	}
	public void OnPointBoyRunAfterGirl()
	{
		m_Wife.OnPointOfBackward();
	}
	public void OnPointHeart()
	{
		if(m_Player.isCompleteRun() && m_Wife.isCompleteRun())
		{
			m_Wife.TurnBack();
			PlayerSpeed = 0f;
			OnPlayHeartEffect();
		}
	}

	public void GameFirstGuidelines()
	{
		Vector3 t = m_Player.Self.position;
		t.z = -1;
		getG4Guidelines().transform.position = t;
		getG4Guidelines().Action_To_FadeIn();
	}
	public void CompleteGameFirstGuidelines()
	{
		m_Player.PlayGameIng();
	}
	public void DestroyFirstGuidelines()
	{
		// The guard lets this run once per fade-in, because fading out clears the flag.
		if(getG4Guidelines().IsExistScreen())
		{
			getG4Guidelines().Action_To_FadeOut();
			m_G4ShoujiHuaban.BeginToPlay();
			ChangToState(new CmdShowEnemy());
		}
	}
	public void CompleteCollectionOfPetals() // 收藏花瓣已经完成 让英雄更快的去追逐那个女孩子
	{
		// Acts only while spawning; clearing the state stops spawning, so repeat calls do nothing.
		if(getCurrentState() is CmdShowEnemy)
		{
			// 所有新建立的和以建立的朝,x的负轴方向移动的速度变为5倍
			ChangToState(null);
			// Only enemies already in the active list are sped up.
			foreach(G4Enemy g in m_ActiveEnemys)
			{
				g.ExpandSpeed(5);
			}
			PlayerSpeed *= 3;
			// 让花瓣消失
			m_G4ShoujiHuaban.ExitToPlay();
			m_Player.BeginToCatchWife();
		}
	}
	private G4Guidelines m_G4Guidelines;
	public G4Guidelines getG4Guidelines()
	{
		
		if(!m_G4Guidelines)
		{
			m_G4Guidelines = GameObject.Find("Guidelines").GetComponent<G4Guidelines>();
		}
		return m_G4Guidelines;
	}
	public bool IsMainPlayer(MonoBehaviour self)
	{
		return m_Player == self;
	}
	public Vector3 ClampScreenWidth(Vector3 p,float x)
	{
		p.x =  Mathf.Clamp(p.x,-IWCamera.HalfWidth,x);
		return p;
	}
	#region enemy room
	public override void OnUpdate ()
	{
		// Skipping the base update freezes all states while time is paused.
		if(Time.timeScale <= 0)return;
		base.OnUpdate();
		mBackGround.Loop(Time.deltaTime);
	}
	bool CanAddEnemy()
	{
		return m_ActiveEnemys.Count < 7; // 当前数量小于预计数量的时候
	}
	void AddOneEnemy(EnemyType type)
	{
		G4Enemy newEnemy = Instantiate(m_Enemys[(int)type]) as G4Enemy;
		newEnemy.gameObject.SetActive(true);
		InitPositionForObject(newEnemy.transform);
		newEnemy.BeginToPlay(); // 开始玩
		m_ActiveEnemys.Add(newEnemy);
	}
	public void RemoveOneEnemy(G4Enemy Enemy)
	{
		m_ActiveEnemys.Remove(Enemy);
		Destroy(Enemy.gameObject);
	}
	public void CheckEnemyOutScreen(G4Enemy other) // 检测敌人是否离开了视野
	{
		// Enemies are removed once they are 2 units past the left edge.
		float destroyX = -IWCamera.HalfWidth - 2f;
		if(other.Self.position.x < destroyX)
		{
			RemoveOneEnemy(other);
		}
	}
	protected class CmdShowEnemy : SCTouch2D.IBaseState<G4Manager>
	{
		float showTime;
		float desTime = 1.5f;
		/// <summary>
		/// Drawn without replacement, so every ten spawns hold two each of types 0, 1 and 3 and
		/// four of type 2. One draw is tried every 1.5 s; a tick is lost if seven enemies are
		/// already active.
		/// </summary>
		int[] probability = {1,0,2,2,0,3,1,3,2,2}; // 决定出现的频率
		List<int> bag = new List<int>();
		public override void Execute (SCTouch2D target)
		{
			showTime += Time.deltaTime;
			if(showTime >= desTime)
			{
				showTime = 0;
				if(Target.CanAddEnemy())
				{
					if(bag.Count <= 0)
					{
						bag = new List<int>(probability);
					}
					int random = Random.Range(0,bag.Count);
					Target.AddOneEnemy((EnemyType)bag[random]);
					bag.RemoveAt(random);
				}
			}
		}
	}
	void InitPositionForObject(Transform enemy)
	{
		// Spawns 1.5 units beyond the right edge at z 1, with y kept 0.7 inside the screen.
		float hh = IWCamera.HalfHeight-0.7f;
		enemy.position = new Vector3(IWCamera.HalfWidth + 1.5f,Random.Range(-hh,hh),1);
	}
	#endregion
	#region 结束游戏的显示方式
	IEnumerator WaitToGamePlay(float time,System.Action doing)
	{
		yield return new WaitForSeconds(time);
		doing();
	}
	#endregion
	#region 播放爱心
	/// <summary>
	/// Starts hearts, then passes the full-screen effect and cheer sound to WaitGoToDoing with a 1
	/// s argument.
	/// </summary>
	public void OnPlayHeartEffect()
	{
		if(!G4_HeartSystem.isPlaying)
		{
			G4_HeartSystem.Play();
		}
		WaitGoToDoing(1f,()=>{
			IWGameFullScreenEffect.Holder(-1f,null);
			IWSound.feixing_qingzhu();
		});
	}
	static System.Action hh;
	#endregion

}
