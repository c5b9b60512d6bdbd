/*
 * Bottom progress bar. On game start it shows the A1 and B1 markers and each frame places m_Point
 * at 3 × the fight progress. On a lose-or-win event it hides the markers and stops tracking.
 */
using UnityEngine;

public class GL10UIProgress : AntTouchBase {

	const float MaxDistance = 3.0f;
	public Transform m_Point;

	public GL10_Fight m_Fight;

    public GameObject A1, B1;

    protected override void Start ()
    {
		base.Start ();
		// Anchors the bar 0.65 units above the bottom of the orthographic view; an orthographic
		// size of 5 gives y -4.35.
		float size = Camera.main.orthographicSize;

		Self.position = new Vector3(
			Self.position.x,
			-size + 0.65f,
			Self.position.z);
    }

    protected override void OnEnable ()
    {
		base.OnEnable ();
        IWGameEventMgr.Instance.AddListener(GL10EventDefine.EVENT_GAME_STATR, OnStartTextData);
        IWGameEventMgr.Instance.AddListener(GL10EventDefine.EVENT_PlayerLoseOrWin, OnLoseOrWin);
    }

    protected override void OnDisable ()
    {
		base.OnDisable ();
        IWGameEventMgr.Instance.RemoveListener(GL10EventDefine.EVENT_GAME_STATR, OnStartTextData);
        IWGameEventMgr.Instance.RemoveListener(GL10EventDefine.EVENT_PlayerLoseOrWin, OnLoseOrWin);
    }

    void OnStartTextData(IWGameEvent T)
    {
        ShowUI();
        ChangToState(new RunState());
    }

    void OnLoseOrWin(IWGameEvent T)
    {
        HideUI();
        ChangToState(null);
    }

    void ShowUI()
    {
        A1.SetActive(true);
        B1.SetActive(true);
    }

    void HideUI()
    {
        A1.SetActive(false);
        B1.SetActive(false);
    }

	protected class RunState : IBaseState<GL10UIProgress>
	{
		public override void Execute (SCTouch2D target)
		{
			var p = Target.m_Point.position;
			// Progress is the fight x divided by 1.4, about -1 to 1, so the marker spans roughly x
			// -3 to 3. For example, fight x 0.7 gives progress 0.5 and marker x 1.5.
			Target.m_Point.position = new Vector3(MaxDistance * Target.m_Fight.GetProgressValue () ,p.y,p.z);		
		}
	}
}
