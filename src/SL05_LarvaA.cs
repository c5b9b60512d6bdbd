/*
 * A clickable larva that plays its larva sound when the base click handler accepts a touch, and
 * reads its left and right bounds from the child transforms p1 and p2.
 */
using UnityEngine;

public class SL05_LarvaA : SL_ClickBase {

	private Vector3 leftPosition;
	private Vector3 rightPosition;
	private bool m_isMoveToRight = true;

	public override bool OnTouchDown (Vector3 T){
		bool ret = base.OnTouchDown(T);
		if(ret)
			IWSound.five_chongzi_tan();
		return ret;
	}

	protected override void Start (){
		base.Start();
		// The child positions are read once in Start, so moving p1 or p2 later does not change the
		// bounds.
		leftPosition = transform.Find("p1").position;
		rightPosition = transform.Find("p2").position;
	}
	
	void OnMoveStep(){
		float speed = 0.05f;
		//往目标移动
		if(m_isMoveToRight){
			Self.position += Vector3.right*speed;
			if(Self.position.x > rightPosition.x){
				m_isMoveToRight = !m_isMoveToRight;
				runAnim[IDLE].CrossFade(0.1f);
			}
		}else{
			Self.position -= Vector3.right*speed;
			if(Self.position.x < leftPosition.x){
				m_isMoveToRight = !m_isMoveToRight;
				runAnim[IDLE].CrossFade(0.1f);
			}
		}
	}

	private void UpdateMoveDirection(){
		Vector3 scale = transform.localScale;
		if(m_isMoveToRight){
			scale.x = Mathf.Abs(scale.x);
		}else{
			scale.x = -Mathf.Abs(scale.x);
		}
		transform.localScale = scale;
	}

}
