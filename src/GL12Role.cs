/*
 * Serves as the base for roles that follow a path of grid cells. It holds the path, the current
 * index and its length, an animator manager for A_IDLE and A_RUN built in Start, and a cache of
 * child sprites. HOLE_WRONG_LATER makes it fall and spin through DownState until RESET_GAME clears
 * the state and zeroes its rotation. The helpers turn path entries into world points at the role's
 * own z, set facing by flipping x scale, and test path membership.
 */
using UnityEngine;

public class GL12Role : AntBase {

	public Animator mSelfAnimator;

	protected SPAnimStateMgr runAnim;

	protected int[,] MapPath;
	protected int Point;
	protected int PLength;
	protected SpriteRenderer[]  sp;
	
	public virtual void OnShowBegin(int[,] path)
	{
		
	}
	
	public SpriteRenderer[] getChildSprites()
	{
		if(null == sp)
		{
			// Cached on first call; children added later are not included.
			sp = GetComponentsInChildren<SpriteRenderer>();
		}
		return sp;
	}
	

	protected override void OnEnable ()
	{
		base.OnEnable ();
		IWGameEventMgr.Instance.AddListener(EVENT_CODE.HOLE_WRONG_LATER, OnEventWrongLater);
		IWGameEventMgr.Instance.AddListener(EVENT_CODE.RESET_GAME, OnEventResetGame);
	}
	
	protected override void OnDisable ()
	{
		base.OnDisable ();
		IWGameEventMgr.Instance.RemoveListener(EVENT_CODE.HOLE_WRONG_LATER, OnEventWrongLater);
		IWGameEventMgr.Instance.RemoveListener(EVENT_CODE.RESET_GAME, OnEventResetGame);
	}
	
	protected virtual void OnEventWrongLater(IWGameEvent T)
	{
		MainFSM.ChangeState(new DownState());
	}
	
	protected virtual void OnEventResetGame(IWGameEvent T)
	{
		MainFSM.ChangeState(null);
		Self.localEulerAngles = Vector3.zero;
	}
	
	protected class DownState : SCTouchObject.BaseState<GL12Role>
	{
		/// <summary>
		/// Drawn when the state is constructed, so each fall gets its own speed and spin in degrees
		/// per second.
		/// </summary>
		public float speed = Random.Range(4.5f, 5f);
		public float angle = Random.Range(100f, 165f);
		public override void Execute (SCTouchObject target)
		{
			Target.Self.position += Vector3.down*Time.deltaTime*speed;
			Target.Self.Rotate(Vector3.forward*angle*Time.deltaTime);
		}
	}

	protected override void Start ()
	{
		base.Start ();
		 runAnim = new SPAnimStateMgr(mSelfAnimator);
		runAnim.RunStateAnimAdd(new string[]{A_IDLE, A_RUN});
	}
	
	protected Vector3 getPointFromAtPosition(int index)
	{
		Vector3 p = GL12Manager.Single.getPoint(MapPath[index, 0], MapPath[index, 1]);
		p.z = Self.position.z;
		return p;
	}
	protected Vector3 getPointFromAtXY(int x, int y)
	{
		Vector3 p = GL12Manager.Single.getPoint(x, y);
		p.z = Self.position.z;
		return p;
	}

	protected void AdjustDirectionForward()
	{
		// Facing is left unchanged on the last point or when the next step is purely vertical.
		if(Point >= PLength -1 )
			return;
		
		Vector3 dir = GL12Data.getDirectionFrom(MapPath, Point, Point + 1);
		
		if(dir.x >0)
		{
			Self.localScale = new Vector3(-1, 1, 1);
		}
		else if(dir.x < 0)
		{
			Self.localScale = new Vector3(1, 1, 1);
		}
	}

	protected void AdjustDirectionNextPoint(float x)
	{
		float ax = x - Self.position.x;
		if(ax > 0)
		{
			Self.localScale = new Vector3(-1, 1, 1);
		}
		else if(ax < 0)
		{
			Self.localScale= new Vector3(1, 1, 1);
		}
		
	}

	protected Vector3 getDirectionFrom(int p, Vector3 dir)
	{
		// At or past the last index there is no next point, so the caller's dir comes back
		// unchanged.
		if(p >= PLength - 1)
			return dir;
		
		return GL12Data.getDirectionFrom(MapPath, p, p + 1);
	}

	protected bool IsRightWay(int x, int y)
	{
		// Scans the whole path from last entry to first.
		int a = PLength;
		while(a-- > 0)
		{
			if(MapPath[a, 0] == x && MapPath[a, 1]== y)
			{
				return true;
			}
		}
		return false;
	}

}
