/*
 * A falling bomb with a fall speed of 5 to 6, set after base.Start. Hitting the player spawns a
 * bomb effect at the bomb's position and removes the bomb.
 */
using UnityEngine;

public class GL11Bomb : GL11Prop
{


	
	protected override void Start ()
	{
		base.Start ();

		FallSpeedMin = 5f;
		FallSpeedMax = 6f;
    }


	protected override void AtHitPlayer (Collision2D collision)
	{
		GL11BombEffect ef = GL11Manager.Single.OnShowBombEffect();
		ef.transform.position = transform.position;
		ef.gameObject.SetActive(true);


		GL11Manager.Single.OnDestroyProp(this);
    }  
}
