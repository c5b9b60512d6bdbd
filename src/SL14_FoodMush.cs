/*
 * A mushroom whose edibility is the active flag of an assigned object. Eating hides that object.
 * Growth shows it again and plays the growth animation unless that animation is already running.
 * Touches accepted by the base class play a tap sound.
 */
using UnityEngine;

public class SL14_FoodMush :SL_ClickBase {
	const string Growth = "growth";
	public GameObject game;
	
	public override bool OnTouchDown (Vector3 T)
	{
		bool next = base.OnTouchDown (T);
		if (next) {
			IWSound.fourteen_mogu_dianji();
		}
		return next;
	}
	
	protected override void Start ()
	{
		base.Start ();
		// Registers the extra growth state after the base setup, so runAnim already exists.
		runAnim.RunStateAnimAdd (Growth, Growth);
	}
	
	
	public bool IsCanEat(){
		return game.activeSelf;
	}
	
	public void OnEated(){
		game.SetActive (false);
	}
	
	public void OnGrowth(){
		game.SetActive (true);
		if (!runAnim [Growth].IsRunning ()) {
		 	runAnim[Growth].Play();
		}
	}
}
