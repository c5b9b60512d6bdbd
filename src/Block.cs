/*
 * A puzzle piece that flies into view and then lets the player drag it, snapping it into its
 * recorded home spot when dropped close enough. BlockManager drives it in a fixed order:
 * OnBeforeShow records the home pose and depth, scatters the piece and hides it; ReadyBeginPlay
 * shows it and runs BeginEffect2; BeginToTouchPlay switches to Idle. Idle eases scale and position
 * toward a destination that the touch callbacks move. Once the piece settles at home it drops to a
 * bare state and reports to its owner through MSGCompleteOne.
 */
using UnityEngine;

public class Block : AntTouchBase {
	private BlockManager m_Owner;
	/// <summary>
	/// 这里包含了子类的
	/// </summary>
	protected class CCBaseState : SCTouch2D.IBaseState<Block>{}
	

	/// <summary>
	/// Enter keeps the current scattered pose as the rest pose and jumps to a random pose. Execute
	/// eases back at factor deltaTime*10, then snaps exactly to rest after 0.2 s or within 0.05
	/// units. The bare CCBaseState it switches to leaves the piece still until BeginToTouchPlay.
	/// </summary>
	protected class BeginEffect2 : CCBaseState{
		Vector3 restAngles,restPosition;
		float time = 0f;
		/// <summary>
		/// Each Rect is (x, y, width, height), forming four strips that frame a box, each picked
		/// with equal chance; the first spans x -5.8..-4.8 and y -4.2..4.2.
		/// </summary>
		Rect[] fourRect = new Rect[]{
		new Rect(-5.8f,-4.2f,1f,8.4f),
		new Rect(4.8f,-4.2f,1f,8.4f),
		new Rect(-4.8f,+3.2f,9.6f,1f),
		new Rect(-4.8f,-4.2f,9.6f,1f)
		};
		public override void Enter (SCTouch2D target)
		{
			base.Enter (target);
			restPosition = Target.Self.position;
			restAngles = Target.Self.localEulerAngles;
			time = 0f;
			Target.Self.position = getRandomPosition();
			Target.Self.localEulerAngles = new Vector3(0,0,Random.Range(0,360));
		}
		public override void Execute (SCTouch2D target)
		{
			time += Time.deltaTime;
			Target.LerpPosition2D(restPosition,Time.deltaTime*10);
			Target.Self.localEulerAngles = Vector3.Lerp(Target.Self.localEulerAngles,restAngles,Time.deltaTime*10);
			if(Target.Distance2D(restPosition) < 0.05f || time >= 0.2f)
			{
				target.transform.position = restPosition;
				target.transform.localEulerAngles = restAngles;
				Target.ChangToState(new CCBaseState());
			}
		}

		/// <summary>
		/// 四个范围
		/// </summary>
		/// <returns>返回坐标点</returns>
		Vector3 getRandomPosition()
		{
			Rect t = fourRect[Random.Range(0,fourRect.Length)];
			return new Vector3(Random.Range(t.xMin,t.xMax),Random.Range(t.yMin,t.yMax),0);
		}
	}

	/// <summary>
	/// touchMove lifts the destination to z -3 and requests the enlarged scale. touchOver re-sorts
	/// depths and drops the destination to z -0.5.
	/// </summary>
	private class Idle : CCBaseState{
		public Vector3 destination;  // 目的地
		private bool touched = false;
		private bool scale = false;
		Vector3 dragScale = new Vector3(1.2f,1.2f,1f);
		Vector3 desScale = Vector3.one;  // 这个块儿的缩放值
		private bool m_isNeverTouch = false;
		public override bool touchDown (Vector3 t)
		{
			IWSound.pingtu_pingtukuai_chumo();
			touched = true;
			return base.touchDown (t);
		}
		public override bool touchMove(Vector3 t)
		{

			t.z = -3f;
			destination = t;
			scale = true;
			
			return base.touchMove (t);
		}
		public override void touchOver (Vector3 t)
		{
			Target.SortDepth();
			t.z = -0.5f;
			destination = t;
		}
		public override void Enter (SCTouch2D target)
		{
			base.Enter (target);
			destination = target.transform.position;// 目的地 就是自己现在的位置
			touched = false;

			m_isNeverTouch = true;
		}
		public override void Execute (SCTouch2D target)
		{
			// The scale flag is cleared every frame, so only frames that follow a touchMove aim
			// for 1.2 scale and the raised z; otherwise z returns to the sorted OriginalDepth.
			if(!scale)
			{
				destination.z = Target.OriginalDepth;
			}
			if(scale)
			{
				scale = false;
				desScale = dragScale;
			}
			else 
			{
				desScale = Vector3.one;
			}
			Target.Self.localScale = Vector3.Lerp(Target.Self.localScale,desScale,Time.deltaTime * 8);
			Vector3 pos =  Target.LerpPosition(destination,Time.deltaTime * 20);
			// Shadow offset only applies below z -1. For example, z -3 gives (-2)/2*0.08 = -0.08,
			// shifting the background child down-left; at z -1 the offset is 0, so it never jumps.
			float offset = pos.z < -1 ? (pos.z + 1)/2*0.08f : 0f;
			Target.getChildBg().localPosition = new Vector3(offset,offset,0.001f);
			// Until the first touch only the easing runs; the first touched frame also clears any
			// rotation left from the scatter.
			if(!touched)return;
			if(m_isNeverTouch)
			{
				m_isNeverTouch = false;
				Target.Self.localEulerAngles = Vector3.zero;
			}
			// The position's x,y is compared with the local position saved in OnBeforeShow.
			float dis = Vector2.Distance(new Vector2(pos.x,pos.y),Target.OriginalLocalPosition);
			// 如果 与坐标点的距离小于 1 那么开始执行吸附的动作
			if(dis < 1f && dis > 0.1f && Target.SCollider2D.enabled)
			{
				Target.ReleaseTouchEvent();
				Target.CloseTouchEvent();
				destination = Target.OriginalLocalPosition;
				destination.z = 0;
				IWSound.pingtu_pingtukuai_fanghao();		
			}
			// Pose and background are reset exactly, the state change stops this Execute, and the
			// owner then drops the piece from its list.
			if(dis < 0.01f)
			{
				Target.Position = Target.OriginalLocalPosition;
				Target.Scale = Vector3.one;
				Target.getChildBg().localPosition = new Vector3(0,0,0.001f);
				Target.ChangToState(new CCBaseState());
				Target.m_Owner.MSGCompleteOne(Target);
			}
		}
	}
	private Vector3 OriginalLocalPosition;
	private float OriginalDepth = 0f;
	/// <summary>
	/// Must run before ReadyBeginPlay, since both the entry effect and the snap-home rely on the
	/// pose recorded here.
	/// </summary>
	public void OnBeforeShow() // 在游戏正式开始之前调用
	{
		OriginalLocalPosition = Self.localPosition;
		OriginalDepth = Self.position.z;
		OnInitPosition();
		gameObject.SetActive(false);
	}
	public void ReadyBeginPlay(BlockManager owner)
	{
		m_Owner = owner;
		if(!gameObject.activeSelf)
		{
			gameObject.SetActive(true);
		}
		ChangToState(m_BeginEffect2);
	}
	public void BeginToTouchPlay() // 开始接触
	{
		ChangToState(mIdle);
	}
	void OnInitPosition()
	{
		setPosition2D(BlockManager.getRandomPos());
		Self.localEulerAngles = BlockManager.getRandomV();
	}


	protected BeginEffect2 m_BeginEffect2 = new BeginEffect2();
	private Idle mIdle = new Idle(); // 闲置状态
	private Transform m_childBG;
	/// <summary>
	/// Lazily caches the first child, the background sprite that BlockManager.Start parents under
	/// each piece.
	/// </summary>
	Transform getChildBg()
	{
		if(!m_childBG)
		{
			m_childBG = transform.GetChild(0);
		}
		return m_childBG;
	}
	/// <summary>
	/// Called by SortBlockDepth; Idle uses this as the resting z whenever the piece is not being
	/// dragged.
	/// </summary>
	public void TellDepthChanged(float z)
	{
		OriginalDepth = z;
	}
	
	void SortDepth()
	{
		if(m_Owner)
			m_Owner.SortBlockDepth();
	}
}
