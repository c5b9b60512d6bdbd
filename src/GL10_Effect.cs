/*
 * Keeps at most one spawned copy per prop type. mOpenEffects is indexed by PTOP_TYPE, and a null
 * slot means that effect is off. OpenEffect clones the matching template under the template's
 * parent, CloseEffect destroys and clears the copy, and setParams opens an effect and runs a
 * callback after a delay.
 */
using UnityEngine;
using System.Collections;
using System;

public class GL10_Effect : AntTouchBase<GL10_Effect>
{
	public GameObject[] GL10Effects;
	GameObject[] mOpenEffects;
	
	protected override void Start ()
	{
		base.Start ();
		// GL10Effects must be ordered like PTOP_TYPE with at least three entries, because enum
		// values index both arrays.
		mOpenEffects = new GameObject[GL10Effects.Length];	
    }

    public bool IsCanEffect(GL10Prop.PTOP_TYPE type)
    {
		return mOpenEffects[(int)type] == null;
    }

    public void OpenEffect(GL10Prop.PTOP_TYPE type)
    {
		var index = (int)type;
		mOpenEffects[index] = Instantiate (GL10Effects[index]) as GameObject;
		mOpenEffects[index].transform.parent = GL10Effects[index].transform.parent;

        if(type == GL10Prop.PTOP_TYPE.T_Daliwan)
        {
			mOpenEffects[index].transform.localPosition = new Vector3(0f,0.3f,1f);
        }
		if (type == GL10Prop.PTOP_TYPE.T_Shandian)
		{
			mOpenEffects[index].transform.localPosition = new Vector3(0f,0.2f,1f);
		}
    }

	public void CloseEffect(GL10Prop.PTOP_TYPE type)
	{
		if(mOpenEffects[(int)type] != null)
		{
			Destroy(mOpenEffects[(int)type]);
		}
		mOpenEffects[(int)type] = null;
	}



	public void setParams(GL10Prop.PTOP_TYPE type, Action doing, float time = 0.95f)
	{
		OpenEffect(type);
		// Runs doing after the given number of seconds. The coroutine stops if this object is
		// disabled.
		StartCoroutine (Later (doing,time));
	}
	
	IEnumerator Later(Action doing, float time)
	{
		yield return new WaitForSeconds (time);
		doing ();
	}


}
