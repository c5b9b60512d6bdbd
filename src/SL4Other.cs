using UnityEngine;

/// <summary>
/// Turns its animator off during a fall, between SL4Foll's BeginFoll and EndFoll messages.
/// </summary>
public class SL4Other : MonoBehaviour {

	public Animator mAnim;

	void Start(){
		mAnim.Play("Empty",1);
		mAnim.SetLayerWeight(1,0);
	}
	void BeginFoll(){
		mAnim.enabled = false;
	}
	void EndFoll(){
		mAnim.enabled = true;
	}
}
