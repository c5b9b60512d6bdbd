/*
 * Sets up a touchable ant made of five named child parts. Start registers six animation states and
 * attaches a touch callback to each child. Touching a part while the idle animation is running
 * crossfades that part's animation in over 0.1. It also plays a matching sound for every part
 * except the eye.
 */
using UnityEngine;

public class AL3_MainPlayer : AntTouchBase {
	public Animator mAnimtor;
	const string IDLE_ANIM = "AntStandby";
	const string EYES_ANIM = "AntEye";
	const string MOUTH = "AntPalate";
	const string CHUJIAO = "AntAntenna";
	const string BODY = "AntAbdominal";
	const string TAIL = "AntChest";
	
	
	
	SPAnimStateMgr runAnim;
	protected override void Start ()
	{
		runAnim = new SPAnimStateMgr (mAnimtor);
		runAnim.RunStateAnimAdd (IDLE_ANIM, IDLE_ANIM);
		runAnim.RunStateAnimAdd (EYES_ANIM, EYES_ANIM);
		runAnim.RunStateAnimAdd (MOUTH, MOUTH);
		runAnim.RunStateAnimAdd (CHUJIAO, CHUJIAO);
		runAnim.RunStateAnimAdd (BODY, BODY);
		runAnim.RunStateAnimAdd (TAIL, TAIL);
		string[] items = new string[]{"zui","chujiao","eye","xiong","fubu"};
		// Walks the names from last to first. Each name must match a direct child, otherwise the
		// Find result has no game object to take.
		for (int i = items.Length; i > 0; i--) {
			SPTouchChild.Create(transform.Find(items[i-1]).gameObject, OnTouchChild);
		}
	}

	bool OnTouchChild (SPTouchChild.Info T) {
		// Ignores touches unless idle is playing, so a part animation that is already running is
		// not restarted.
		if (!runAnim [IDLE_ANIM].IsRunning ()) {
			return false;
		}
		// The child's object name chooses the animation. A name not listed falls to default and
		// does nothing.
		switch (T.Child.name) {
		case "zui":
			runAnim [MOUTH].CrossFade (0.1f);
			IWSound.three_mayi_zhuiba();
			break;
		case "chujiao":
			runAnim [CHUJIAO].CrossFade (0.1f);
			IWSound.three_mayi_chujiao();
			break;
		case "eye":
			runAnim [EYES_ANIM].CrossFade (0.1f);
			break;
		case "xiong":
			runAnim [BODY].CrossFade (0.1f);
			IWSound.three_siongbu_dianji();
			break;
		case "fubu":
			runAnim [TAIL].CrossFade (0.1f);
			IWSound.three_fubu_dianji();
			break;
		default:
			break;
		}
		return false;
	}
}
