using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Lets each listed child fall when clicked. The click turns on the child's 2D gravity and adds a
/// FallHandle, which saves its transform and sends BeginFoll. RunState spins each falling child
/// every frame. Once a child drops below y = -50, it restores gravity 0, zero velocity and the
/// saved transform, then sends EndFoll.
/// </summary>
public class SL4Foll : AntTouchBase {

	public Transform[] m_AllFolls;

	protected class RunState : IBaseState<SL4Foll> {
		public override void Execute(SCTouch2D target){
			float time = Time.deltaTime;
			int i = Target.m_fallHandles.Count;
			// Walks backwards so that RemoveAt does not skip the next handle.
			while(i-->0){
				FallHandle handle = Target.m_fallHandles[i];
				handle.Update(time);
				if(handle.IsComplete()){
					Target.m_fallHandles.RemoveAt(i);
					handle.Reset();
				}
			}
		}
	}

	List<FallHandle> m_fallHandles = new List<FallHandle>();

	class FallHandle {
		private Transform child;
		private float countTime;
		private SCTransform copy;
		public FallHandle(Transform t){
			child = t;
			countTime = 0;
			copy = new SCTransform(t);
			t.SendMessage("BeginFoll",SendMessageOptions.DontRequireReceiver);
		}
		public void Update(float time){
			countTime+=time;
			// Turns 516 degrees per second of frame time.
			child.Rotate(Vector3.forward*time*516);
		}
		public bool IsComplete(){
			return child.position.y < -50;
		}
		public void Reset(){
			Rigidbody2D rig = child.gameObject.rigidbody2D;
			rig.gravityScale = 0;
			rig.velocity = Vector2.zero;
			copy.ValueTo(child);
			child.SendMessage("EndFoll",SendMessageOptions.DontRequireReceiver);
		}
	}

	protected override void Start(){
		base.Start();
		foreach(Transform follTransform in  m_AllFolls){
			SPTouchChild.Create(follTransform.gameObject,OnWhenClickChild);
		}
		ChangToState(new RunState());
	}

	bool OnWhenClickChild(SPTouchChild.Info info){
		if(Debug.isDebugBuild)
			Debug.Log("Click "+info.Child.name);
		FallDownChild(info.Child);
		return false;
	}

	private void FallDownChild(GameObject child){
		Rigidbody2D rigidbody = child.rigidbody2D;
		// Near-zero gravity marks a child at rest, so a child that is already falling is ignored
		// and cannot get a second handle.
		if(rigidbody.gravityScale <= 0.001f){
			child.rigidbody2D.gravityScale = 1;
			m_fallHandles.Add(new FallHandle(child.transform));
			IWSound.four_mayi_diaoluo();
		}
	}
}
