using UnityEngine;

/// <summary>
/// Spawns the tree effect 0.25 below a tap point at z = 0 and destroys it after one second; with no
/// prefab set, nothing spawns.
/// </summary>
public class SL4Manager : AntTouchBase<SL4Manager> {
	public GameObject m_TreeEffect;

	protected override void Awake(){
		base.Awake();
	}
	protected override void Start () {
		base.Start();
	}

	public void OnClickTreeShowEffect(Vector3 p){
		p.y -=0.25f;
		p.z = 0;
		if(m_TreeEffect){
			GameObject effect = Instantiate(m_TreeEffect,p,Quaternion.identity) as GameObject;
			Destroy(effect,1);
		}
	}
}
