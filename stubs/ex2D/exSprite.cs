// Stand-in for exSprite (ex2D): a sprite component; the scripts only set its shear (the card-flip skew).
using UnityEngine;

public class exSprite : MonoBehaviour
{
	[SerializeField] Vector2 mShear = Vector2.zero;

	public Vector2 shear
	{
		get { return mShear; }
		set { mShear = value; }
	}
}
