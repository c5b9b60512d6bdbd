/*
 * Lose banner made of the letters L, O, S and E. Start records their positions and creates the
 * GL10LoseLogicFSM, which OnUpdate ticks only while the game is running. BeginLoseUI runs the
 * FSM's letter coroutine on this component, and ResetUI puts the letters back and hides them.
 */
using UnityEngine;

public class GL10_Lose : AntTouchBase {


	public GameObject L;
	public GameObject O;
	public GameObject S;
	public GameObject E;

	private GL10LoseLogicFSM m_LoseHandle ;

	public AnimationCurve Curver;

	Vector3[] StartPositions;


	protected override void Start ()
	{
		base.Start ();
		StartPositions = new Vector3[]{L.transform.position, O.transform.position, S.transform.position, E.transform.position}; 
		m_LoseHandle = new GL10LoseLogicFSM ();
	}

	public override void OnUpdate ()
	{
		if (IsIWGameRunning ()) {
			
			base.OnUpdate ();
			m_LoseHandle.Update (Time.deltaTime);
			
		}
	}

	public void BeginLoseUI()
	{
		StartCoroutine (m_LoseHandle.FactoryTo (new GameObject[]{L, O, S, E}, Curver));
	}


	public void ResetUI()
	{
		L.transform.position = StartPositions [0];
		O.transform.position = StartPositions [1];
		S.transform.position = StartPositions [2];
		E.transform.position = StartPositions [3];


		L.SetActive(false);
		O.SetActive(false);
		S.SetActive(false);
		E.SetActive(false);
	}



}
