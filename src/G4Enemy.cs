/*
 * Base for scrolling obstacles. BeginToPlay enters EnemyState, which moves the enemy each update
 * and asks G4Manager to despawn it once off-screen. A trigger from the object named PlayerPosition
 * goes through the current state to OnHitPlayer, which subclasses override.
 */
using UnityEngine;

public class G4Enemy : AntTouchBase {

	public float MoveLeftSpeed = 0.01f;      // 细菌向左移动速度

	protected override void Awake ()
	{
		base.Awake();
	}
	
	protected override void Start ()
	{
		base.Start();
		// Randomises speed by ±40%; 0.01 becomes 0.006 to 0.014, applied per call with no
		// deltaTime.
		MoveLeftSpeed *= 1 + Random.Range(-0.4f,0.4f);
	}
	/// <summary>
	/// 每一帧都调用
	/// </summary>
	public void Move()
	{
		Self.Translate(Vector3.right*MoveLeftSpeed);
	}
	public void ExpandSpeed(float Multiple)
	{
		MoveLeftSpeed *= Multiple;
	}
	public void CheckOutScreen()
	{
		G4Manager.Single.CheckEnemyOutScreen(this);
	}



	public virtual void BeginToPlay()
	{
		ChangToState(new EnemyState());
	}

	protected class EnemyState : SCTouch2D.IBaseState<G4Enemy>
	{
		public virtual void OnHitPlayer(Collider2D player)
		{
			Target.OnHitPlayer(player);
		}
		public override void Execute (SCTouch2D target)
		{
			Target.Move();
			Target.CheckOutScreen();
		}
		

	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		if(other.name == "PlayerPosition")
		{
			// Only an EnemyState routes the hit, so an enemy in another state ignores further
			// contact.
			EnemyState state = getCurrentState() as EnemyState;
			if(state != null)
			{
				state.OnHitPlayer(other);
			}
		}
	}
	protected virtual void OnHitPlayer(Collider2D player)
	{
	}
}
