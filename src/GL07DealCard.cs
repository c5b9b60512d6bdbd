/*
 * Deals a memory-card layout: it picks random textures without repeats, makes two cards for each
 * and shuffles them over a two-row grid. A coroutine on the GL7Manager then sends each card along
 * its path as a CardGotoState command. After the game's wait it calls SetTurnBackState(false) on
 * each card and hands them to the manager. Commands move only while Update ticks mCenter, and
 * OnOutCard reuses them to send cards along an exit path.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class GL07DealCard : SCFSMBase
{
	public GL7Card m_CardInstance;
	public Texture2D[] m_CardTextures;

	List<GL7Card> Cards;
	GameObject m_TempRoot;



	CommandCenter mCenter = new CommandCenter();



	public override void Update (float deltaTime)
	{
		base.Update (deltaTime);
		// Ticks the queued card commands each frame; without this call no CardGotoState ever
		// moves.
		mCenter.Update (this);
	}

	public void OnDealManyCards (int nums)
	{
		Cards = new List<GL7Card> ();

		if(!m_TempRoot)
			m_TempRoot = new GameObject ("xx_m_TempRoot");

		m_TempRoot.transform.position = new Vector3 (6, 0, 0);
		
		// Works on a copy, so removals leave the field intact; nums must not exceed the texture
		// count, or indexing the emptied list throws.
		var textures = new List<Texture2D> (m_CardTextures);
		
		int i = nums;
		while (i-- > 0) {
			int index = UnityEngine.Random.Range (0, textures.Count);
			Texture2D texture = textures [index];
			textures.RemoveAt (index);

			int copies = 2;
			while (copies-- > 0) {
				GL7Card card = Instantiate (m_CardInstance) as GL7Card;
				card.SetMainTexture2D (texture);
				Cards.Add (card);
				// Both copies get the same CardNumber, counting down from nums-1 to 0, which marks
				// them as a pair.
				card.CardNumber = i;
				card.transform.parent = m_TempRoot.transform;
				card.transform.localPosition = Vector3.zero;
			}
		}

		float span_x = 1.25f;
		// Centres the columns: nums 4 gives -1.875 and columns at ±0.625 and ±1.875; nums 3 gives
		// -1.25, 0 and 1.25.
		float begin_x = -span_x * (nums / 2) + (nums%2==0?span_x * 0.5f : 0f);
		List<Vector3> target_pos = new List<Vector3> (); 
		i = nums;
		while (i-- > 0) {
			// Two rows at y 1 and -1 give 2 × nums slots, one per card.
			target_pos.Add (new Vector3 (begin_x + span_x * i, 1, 0));
			target_pos.Add (new Vector3 (begin_x + span_x * i, -1, 0));
		}

		i = Cards.Count;
		while (i-- > 0) {
			// Drawing slots without replacement shuffles the pairs over the grid.
			int index = UnityEngine.Random.Range (0, target_pos.Count);
			Cards [i].DesPosition = target_pos [index];
			target_pos.RemoveAt (index);
		}

		GL7Card.SortListCard (Cards);

		GL7Manager.Single.StartCoroutine (FactoryToCard ());
	}

	IEnumerator FactoryToCard ()
	{

		for(int j = 0;j< Cards.Count ;j++){
			CardGotoState CMD = new CardGotoState();
			CMD.card = Cards[j];
			// Every card starts from this point before following its deal path.
			CMD.card.transform.position = new Vector3(0.5f,-2f,0);
			CMD.path = CMD.card.getPointsPath();
			mCenter.AddCommand(CMD);
			IWSound.fanpai_zipai_tanchu();

			yield return new WaitForSeconds (0.25f);
		}

		yield return new WaitForSeconds (GL7Manager.Single.GameData.getWaitSeconds ());

		// Drops any commands still queued before the cards are turned.
		mCenter.Clear ();
		foreach (var item in Cards) {
			item.SetTurnBackState(false);
		}
		yield return new WaitForSeconds (0.5f);

		GL7Manager.Single.OnCardShowLaterAndWaitMinutes_03 (Cards.ToArray ());
		
		yield break;

	}

	public void OnOutCard(GL7Card[] Cards,Action doing)
	{
		GL7Manager.Single.StartCoroutine (OutToCard (Cards,doing));
	}
	IEnumerator OutToCard (GL7Card[] Cards,Action doing)
	{
		
		for(int j = 0;j< Cards.Length ;j++){
			CardGotoState CMD = new CardGotoState();
			// The callback runs as each card reaches its path's end, so once per card, not once
			// per batch.
			CMD.doing = doing;
			CMD.card = Cards[j];
			CMD.path = CMD.card.getOutPointsPath();
			mCenter.AddCommand(CMD);
			
			yield return new WaitForSeconds (0.25f);
		}
	}

	protected class CardGotoState : Command
	{
		public GL7Card card;
		public Vector3[] path;
		public Action doing;
		float time;
		
		public override void Execute (SCFSMBase target)
		{
			// The ×1.5 rate makes each path take about 0.67 s; the clamp keeps the path fraction
			// within 0–1.
			time += Time.deltaTime * 1.5f;

			card.transform.position = iTween.PointOnPath(path,Mathf.Clamp01(time));

			if (time >= 1.0f)
			{
				Close();
				if(doing != null)
					doing();
			}
			
		}
		
	}
}
