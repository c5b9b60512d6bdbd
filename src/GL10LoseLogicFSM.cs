/*
 * Plays the lose banner. FactoryTo runs as a coroutine: it reveals the given letters one by one
 * and queues a MoveCmd for each in a shared CommandCenter, which Update ticks every frame. After
 * the staggered drops it clears the queue and broadcasts EVENT_RESET_PLAY.
 */
using UnityEngine;
using System.Collections;

public class GL10LoseLogicFSM : SCFSMBase
{
	CommandCenter mCmdCenter = new CommandCenter();

	protected class MoveCmd : Command
	{
		public Transform self;
		public Vector3 src;
		public AnimationCurve curve;
		float time;
		public override void Execute (SCFSMBase target)
		{
			// The drop advances at twice frame time, so it lasts about 0.5 s. y is scaled by 1
			// minus the curve: a start y of 2 with a curve value of 0.25 gives y 1.5, and y
			// reaches 0 when the curve hits 1.
			time += Time.deltaTime *2;
			self.position = new Vector3(src.x,
			                            src.y * (1 - curve.Evaluate(Mathf.Clamp01(time))),
			                            src.z);
			if(time>1)
				Close();
		}
	}


	public override void Update (float deltaTime)
	{
		base.Update (deltaTime);

		mCmdCenter.Update (this);
	}


	public IEnumerator FactoryTo(GameObject[] letters, AnimationCurve curve)
	{
		yield return new WaitForSeconds (0.5f);
		for (int i = 0; i < letters.Length; ++i) {
			letters[i].SetActive(true);
			MoveCmd cmd = new MoveCmd();

			cmd.curve = curve;
			cmd.self = letters[i].transform;
			cmd.src = cmd.self.position;

			mCmdCenter.AddCommand(cmd);
			yield return new WaitForSeconds(0.2f);

		}
		// For four letters the timing is 0.5 + 4 × 0.2 + 1 = 2.3 s, so the last 0.5 s drop ends
		// before Clear runs.
		yield return new WaitForSeconds (1f);
		mCmdCenter.Clear();
		IWGameEventMgr.Instance.Broadcast (GL10EventDefine.EVENT_RESET_PLAY);
	}

}
