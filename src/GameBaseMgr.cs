/*
 * A singleton touch base that lazily finds the IWCamera on the main camera and reports its half
 * width and half height as the screen extents.
 */
using UnityEngine;

public class GameBaseMgr<T> : AntTouchBase where T:GameBaseMgr<T> {

	private static T m_single;
	
	public static T Single {
		get {
			return m_single;
		}
	}

	protected override void Awake(){
		base.Awake();
		m_single = this as T;
	}

	IWCamera m_IWCamera;
	public IWCamera IWCamera {
		get {
			// Looked up again on each access until found, then cached.
			if(!m_IWCamera) m_IWCamera = Camera.main.GetComponent<IWCamera>();
			return m_IWCamera;
		}
	}

	/// <summary>
	/// 基本坐标系 screen坐标系
	/// </summary>
	public float HalfScreenWidth(){
		return IWCamera.HalfWidth;
	}
	/// <summary>
	/// 基本坐标系 screen坐标系
	/// </summary>
	public float HalfScreenHeight(){
		return IWCamera.HalfHeight;
	}
}
