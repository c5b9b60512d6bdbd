/*
 * Player-side fighter. On game start it resets to full alpha, the normal sprite and idle at x
 * -1.5, then steps in to -0.6 when play begins. On a loss event it shows the hit sprite if the
 * event names the AI, and the losing effect otherwise.
 */
using UnityEngine;

public class GL10PlayerA : GL10Player {

	protected override void OnStartTextData (IWGameEvent T)
	{
		base.OnStartTextData (T);

		SetAlpha (1f);
		ChangToSprite(SpriteState.Normal);
		ChangToState (new IdleAnimationState());

		Self.localPosition = new Vector3 (-1.5f,0,0);
	}

	protected override void OnStartToPlay (IWGameEvent T)
	{
		base.OnStartToPlay (T);
		Self.localPosition = new Vector3 (-0.6f,0,0);
	}

	protected override void OnRoleLose (IWGameEvent T)
	{
		base.OnRoleLose (T);

		var type = T.GetParameter<GL10Manager.ROLE_TYPE> (0);
		if (type == GL10Manager.ROLE_TYPE.AI) {
			ChangToState (null);
			ChangToSprite (SpriteState.Hit);
		} else {
			ChangToLoseWater ();
		}
		
	}
}
