/*
 * A petal obstacle. When it hits the player and the collector returns a free slot, it stops
 * colliding, moves forward to z -6, advances the collector and copies the slot's rotation. It then
 * flies along a short path into the slot. On arrival the collector is told and the petal is
 * removed.
 */
using UnityEngine;

public class G4Huaban : G4Enemy {

	protected class GotoHuabanState : SCTouch2D.IBaseState<G4Huaban>
	{
		public Transform targetTransform;
		public Vector3[] BezierCurve;
		float time;
		public override void Enter (SCTouch2D target)
		{
			base.Enter (target);
		}
		public override void Execute (SCTouch2D target)
		{
			// At 0.75 per second the flight takes about 1.33 s; the clamp keeps the path parameter
			// at 1 on the last frame. This state replaces EnemyState, so the petal no longer
			// scrolls or despawns off-screen.
			time += Time.deltaTime*0.75f;
			float t = Mathf.Clamp01(time);
			Target.Self.position = iTween.PointOnPath(BezierCurve,t);

			if(time > 1)
			{
				G4Manager.Single.m_G4ShoujiHuaban.CompleteCurrent(targetTransform); // 移动到那个地方上去
				G4Manager.Single.RemoveOneEnemy(Target); // 移除这个
			}
		}
	}
	protected override void OnHitPlayer (Collider2D player)
	{
		Transform slot = G4Manager.Single.m_G4ShoujiHuaban.CheckOutCurrent();
		if(!slot)return ;
		collider2D.enabled = false;
		setPositionDepth(-6f);

		GotoHuabanState t = new GotoHuabanState();
		G4Manager.Single.m_G4ShoujiHuaban.NextOut();
		AdjustAngle(slot.localEulerAngles);
		t.targetTransform = slot;
		t.BezierCurve = CheckBezierCurve(Self.position,slot.position);
		ChangToState(t);
		IWSound.feixing_huaban_pengchu();
	}
	/// <summary>
	/// 调整角度
	/// </summary>
	void AdjustAngle(Vector3 p)
	{
		Self.localEulerAngles = p;
	}
	/// <summary>
	/// 贝塞尔曲线
	/// </summary>
	Vector3[] CheckBezierCurve(Vector3 p,Vector3 q)
	{
		// The middle point sits 0.5 above the start, giving a slight upward arc toward the slot.
		return new Vector3[]
		{
			p,
			new Vector3(p.x,p.y+0.5f,p.z),
			q
		};
	}
}
