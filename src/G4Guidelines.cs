/*
 * Tutorial overlay. Action_To_FadeIn fades all child sprites up to the alphas saved at Start, then
 * loops the finger sprite sideways. On the first slide it tells G4Manager, which lets the player
 * start. Action_To_FadeOut fades every sprite to zero, then parks and deactivates the object.
 */
using UnityEngine;

public class G4Guidelines : AntTouchBase {

	protected SpriteRenderer[] all_Render;
	protected Transform mShouZhi;
	bool m_isExist = true;
	float[] m_Alphas;
	
	protected override void Start ()
	{
		base.Start();
		all_Render = GetComponentsInChildren<SpriteRenderer>();
		// The scene's alphas are the fade-in targets, which a fade-out leaves at zero.
		m_Alphas = getAlphas();
		mShouZhi = transform.Find("GL04_shouzhi0000");
	}
	void MoveShouZhi(float x)
	{
		Vector3 temp = mShouZhi.localPosition;
		temp.x = x;
		mShouZhi.localPosition = temp;
	}
	void setAllAlpha(float a)
	{
		foreach (SpriteRenderer s in all_Render) {
			Color c = s.color;
			c.a = a;
			s.color = c;
		}
	}
	/// <summary>
	/// Scales each saved alpha by s; a comes from getAlphas, so it matches all_Render in length.
	/// </summary>
	void setAllAlpha(float[] a,float s = 1)
	{
		int i = a.Length;
		while(i-->0)
		{
			Color c = all_Render[i].color;
			c.a = a[i]*s;
			all_Render[i].color = c;
		}
	}
	/// <summary>
	/// Returns how many sprites are still at or above zero after subtracting t; FadeOutDes ends
	/// when none remain. Its rate of deltaTime*3 clears full opacity in about a third of a second.
	/// </summary>
	int FadeOutAlpha(float t)
	{
		int k = 0;
		foreach (SpriteRenderer s in all_Render) 
		{
			Color c = s.color;
			c.a -= t;
			if(c.a < 0)
			c.a = 0;
			else k ++;
			s.color = c;
		}
		return k;
	}
	/// <summary>
	/// Clearing the state first stops further Execute calls before the object is parked at y 13 and
	/// hidden.
	/// </summary>
	void DestroyMySelf()
	{
		ChangToState(null);
		transform.position = new Vector3(0,13,0);
		gameObject.SetActive(false);
	}
	float[] getAlphas()
	{
		int i = all_Render.Length;
		float[] t = new float[i];
		while(i-->0)
		{
			t[i] = all_Render[i].color.a;
		}
		return t;
	}
	void MSGCompleteFadeIn()
	{
		ChangToState(new SlideYourFinger());
	}
	public void Action_To_FadeIn()
	{
		m_isExist = true;
		FadeIn t = new FadeIn();
		t.initalpha = 0;
		t.desalpha = 1;
		ChangToState(t);
	}
	public void Action_To_FadeOut()
	{
		// The flag drops at once, so DestroyFirstGuidelines' check passes only once per fade-in.
		m_isExist = false;
		ChangToState(new FadeOutDes());
	}
	public bool IsExistScreen()
	{
		return m_isExist ;
	}

	
	#region 状态以及状态的一个控制点

	/// <summary>
	/// 淡入
	/// </summary>
	protected class FadeIn : SCTouch2D.IBaseState<G4Guidelines>
	{
		public float initalpha = 0;

		public float maxTime = 0.5f;
		public float desalpha = 1f;
		private float time;
		float[] desAlphas;
		public override void Enter (SCTouch2D target)
		{
			base.Enter (target);
			// The alphas kept at Start are the fade targets; everything is zeroed first.
			desAlphas = Target.m_Alphas;
			Target.setAllAlpha(initalpha);
			time = 0;
		}
		public override void Execute (SCTouch2D target)
		{
			time += Time.deltaTime;
			// With maxTime 0.5, at 0.25 s t is 0.5, giving each sprite half its saved alpha; at t
			// 1 the finger loop starts.
			float t = (time > maxTime ? maxTime : time)/maxTime;
			Target.setAllAlpha(desAlphas,initalpha + (desalpha - initalpha)*t);
			if(t >= 1)
			{
				Target.MSGCompleteFadeIn();
			}
		}

	}
	/// <summary>
	/// 开始滑动你的一个手指
	/// </summary>
	protected class SlideYourFinger : SCTouch2D.IBaseState<G4Guidelines>
	{
		float left = 0.77f;
		float right = 4f;
		float fingerX = 0.77f;
		bool firstMove = true;

		public override void Execute (SCTouch2D target)
		{
			// Easing toward 4.2, past right, lets fingerX cross 4 in finite time and wrap to 0.77.
			// Passing 0.97 sends the one-time notification.
			fingerX = Mathf.Lerp(fingerX,right + 0.2f,Time.deltaTime);
			if(fingerX > right)
			{
				fingerX = left;
			}
			if(fingerX > left+0.2f && firstMove) // 第一次开始移动时 会发出通知
			{
				firstMove = false;
				// 发出第一次的通知
				G4Manager.Single.CompleteGameFirstGuidelines();
			}
			Target.MoveShouZhi(fingerX);
		}
	}

	protected class FadeOutDes : SCTouch2D.IBaseState<G4Guidelines>
	{
		
		public override void Execute (SCTouch2D target)
		{
			if(Target.FadeOutAlpha(Time.deltaTime*3) <= 0)
			{
				Target.DestroyMySelf();
			}
		}
	}
	#endregion
}
