/*
 * An ant that accepts touches only while the mushroom is visible. Its run animation hides the
 * mushroom halfway through. At the end of the run it waits one more second and then regrows it.
 */
using UnityEngine;

public class SL14_AntA : SL_ClickBase {
	public SL14_FoodMush m_Food;
	
	
	public override bool OnTouchDown (Vector3 T)
	{
		// Refusing early keeps the base class from starting a run when there is nothing to eat.
		if (!m_Food.IsCanEat ()) {
			return false;
		}
		bool next =  base.OnTouchDown (T);
		if (next) {
			IWSound.fourteen_mayi_chimogu();
		}
		return next;
	}
	
	protected override void Start ()
	{
		base.Start ();
		runAnim [RUN].addStateEvent (0.5f, ()=>{
			m_Food.OnEated();
		});
		runAnim [RUN].addStateEvent (1f, ()=>{
			WaitGoToDoing(1f, ()=>{
				m_Food.OnGrowth ();
			});
		});
	}
	
}
