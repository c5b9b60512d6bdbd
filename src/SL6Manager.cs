using UnityEngine;

/// <summary>
/// When the ant's animation 0 starts, the baby's animation 0 follows 0.15 seconds later.
/// </summary>
public class SL6Manager : AntTouchBase<SL6Manager> {

	public SL6Ant m_Ant;
	public SL6Baby m_Baby;

	public void OnClickAntToFeed(){
		if( m_Ant.RunAnimation(0)){
			WaitGoToDoing(0.15f,()=>{
				m_Baby.RunAnimation(0);
			});
		}
	}
}
