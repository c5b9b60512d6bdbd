using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using AntHost;
using UnityEngine;
using Xunit;

namespace Ant.Tests
{
	public class CardMemoryTests : HostTest
	{
		// The cards on the table (those flown out lie below y -4.3).
		static List<GL7Card> Table()
		{
			var root = CommandLoop.Find("xx_m_TempRoot");
			return root == null ? new List<GL7Card>() : root.GetComponentsInChildren<GL7Card>(true).Where(c => c.transform.position.y > -4.3f).ToList();
		}

		// Waits for a deal of that many pairs to be shown, turned over and open to play.
		List<GL7Card> Dealt(int pairs)
		{
			for (int i = 0; i < 80; i++) {
				var table = Table();
				if (table.Count == 2 * pairs && table.All(c => Inspect.CurrentState(c.gameObject) == "GL7Card:RunState")) {
					return table;
				}
				Run("wait 0.25");
			}
			Assert.Fail("no deal of " + pairs + " pairs");
			return null;
		}

		string Tap(GL7Card c)
		{
			var p = c.DesPosition;
			return Run(string.Format(CultureInfo.InvariantCulture, "tap {0} {1}", p.x, p.y));
		}

		static string Face(GL7Card c) { return c.GetComponent<Renderer>().sharedMaterial.mainTexture.name; }

		[Fact]
		public void TappingEveryPairClearsTheThreeLevelsThenCelebrates()
		{
			Run("load GL07");
			int level = 0;
			foreach (int pairs in new[] { 3, 4, 6 }) {
				var table = Dealt(pairs);
				Assert.Equal(level, GL7Manager.Single.GameData.CurrentLevel);
				Assert.All(table, c => Assert.Equal(180f, c.transform.localEulerAngles.y, 3));
				foreach (var pair in table.GroupBy(c => c.CardNumber)) {
					Assert.Single(pair.Select(Face).Distinct());
					var said = Tap(pair.First()) + Tap(pair.Last()) + Run("wait 0.5");
					Assert.Equal(2, Count(said, "[audio] An_072"));
					Assert.Contains("[audio] An_073", said);
					Assert.All(pair, c => Assert.True(c.IsTurnComplete()));
				}
				Assert.Equal(pairs, table.Select(Face).Distinct().Count());
				Assert.Equal(++level, Count(Output, "Game One Level Complete"));
			}
			Assert.Contains("Game Complete\n[celebration] GL07 3s\n[audio] An_049", Output.Replace("\r", ""));
		}

		[Fact]
		public void AMismatchTurnsBackAndIsNotCounted()
		{
			Run("load GL07");
			var table = Dealt(3);
			var a = table[0];
			var b = table.First(c => c.CardNumber != a.CardNumber);
			var said = Tap(a) + Tap(b) + Run("wait 0.5");
			Assert.Contains("[audio] An_074", said);
			Assert.DoesNotContain("An_073", said);
			// Both stay up and play is closed until they have turned back.
			Assert.Equal(0f, b.transform.localEulerAngles.y, 3);
			Assert.DoesNotContain("An_072", Tap(table.First(c => c != a && c != b)));

			Run("wait 1.2");
			foreach (var c in new[] { a, b }) {
				Assert.Equal(180f, c.transform.localEulerAngles.y, 3);
				Assert.Equal("GL7Card:RunState", Inspect.CurrentState(c.gameObject));
				Assert.False(c.IsTurnComplete());
			}
			// The table is still in play: a's own pair is taken.
			said = Tap(a) + Tap(table.First(c => c != a && c.CardNumber == a.CardNumber)) + Run("wait 0.5");
			Assert.Contains("[audio] An_073", said);
			Assert.DoesNotContain("Game One Level Complete", Output);
		}

		// Dealing draws from every face and every slot: the last face turns up, and the bottom-left slot does
		// not always get the same pair.
		[Fact]
		public void DealsUseEveryFaceAndShuffleEverySlot()
		{
			Run("load GL07");
			var faces = new HashSet<string>();
			var bottomLeft = new HashSet<int>();
			for (int deal = 0; deal < 30; deal++) {
				GL7Manager.Single.m_GL07DealCard.OnDealManyCards(6);
				var cards = Find("xx_m_TempRoot").GetComponentsInChildren<GL7Card>(true).Skip(12 * deal).ToList();
				faces.UnionWith(cards.Select(Face));
				bottomLeft.Add(cards.Single(c => c.DesPosition == new Vector3(-3.125f, -1f, 0f)).CardNumber);
			}
			Assert.Contains("GL07_face" + (Scenes.GL07Faces - 1), faces);
			Assert.True(bottomLeft.Count > 1);
		}
	}
}
