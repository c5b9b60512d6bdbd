/*
 * Each test loads one story page from SL5 to SL9 on the shared host, taps at world coordinates and
 * moves the engine clock on with waits. It then reads the printed audio cues, animator states,
 * positions and active flags. Spawned clones are looked up by their "(Clone)" names to check that
 * they appear and that they are destroyed on time.
 */
using UnityEngine;
using Xunit;

namespace Ant.Tests
{
	// Book pages 5 to 9, loaded and tapped through the host as a player would.
	public class Pages5To9Tests : HostTest
	{
		[Fact]
		public void Page5QueenLaysAFallingEggThatGoesAfterSixSecondsAndTheLarvaWalks()
		{
			var text = Run("load SL5\ntap 1.5 0.8\nwait 1.4");
			Assert.Contains("[audio] An_017", text);
			var egg = Find("SL05_Egg(Clone)");
			// 1.4 s after the tap, the egg has moved to x and y under 0.4.
			Assert.True(egg.activeInHierarchy && egg.transform.position.x < 0.4f && egg.transform.position.y < 0.4f);
			// With this wait, 7.5 s have passed since the tap, beyond the egg's six seconds.
			Run("wait 6.1");
			Assert.Null(AntHost.CommandLoop.Find("SL05_Egg(Clone)"));

			Assert.Contains("[audio] An_018", Run("tap -2.5 -1.6\nwait 5"));
			var larva = Find("SL05_LarvaA").transform.position.x;
			Assert.InRange(larva, -1f, -0.9f);   // stopped just past its right mark, at -1
			Assert.Equal("idle", State("SL05_LarvaA"));
			// A tap on the other larva plays a different cue.
			Assert.Contains("[audio] An_019", Run("tap 2.5 -1.6"));
		}

		[Fact]
		public void Page6FeedingTheAdultMakesTheBabyFollowAndEachYoungOneHasItsSound()
		{
			var text = Run("load SL6\ntap -1.5 0.6");
			Assert.Contains("[audio] An_023", text);
			Assert.Equal("run", State("SL06_Ant"));
			// In the tap's own script the baby is still idle, and it runs one 0.1 s wait later,
			// after the adult has started.
			Assert.Equal("idle", State("SL06_Baby"));
			Run("wait 0.1");
			Assert.Equal("run", State("SL06_Baby"));
			text = Run("tap -3 -1.7\ntap 0 -1.7\ntap 3 -1.7");
			// The three taps go left to right and must print their cues in that order. The output
			// is passed as the failure message.
			Assert.True(text.IndexOf("An_018") < text.IndexOf("An_021") && text.IndexOf("An_021") < text.IndexOf("An_019"), text);
		}

		[Fact]
		public void Page7TheFightStartsBothSoldiersAndMovesTheShadowAndTheEggsComeOneByOne()
		{
			var text = Run("load SL7\ntap -3 1.2\nwait 0.9");
			// Within the 0.9 s wait the cue is counted once, both soldiers run, and the shadow
			// sits between x 0 and 0.1.
			Assert.Equal(1, Count(text, "[audio] An_010"));
			Assert.Equal("run", State("SL07_SoldierA"));
			Assert.Equal("run", State("SL07_SoldierB"));
			Assert.InRange(Find("SL07_SoldierShadow").transform.position.x, 0f, 0.1f);

			// The first tap shows only the first egg after 0.3 s. A second tap and 1.7 s later the
			// sixth egg is shown, with five cues in that span, and 1.6 s after that the sixth egg
			// is hidden.
			Run("tap 3.6 -1.2\nwait 0.3");
			Assert.True(Find("SL07_Egg1").activeSelf);
			Assert.False(Find("SL07_Egg2").activeSelf);
			text = Run("tap 3.6 -1.2\nwait 1.7");
			Assert.True(Find("SL07_Egg6").activeSelf);
			Assert.Equal(5, Count(text, "[audio] An_024"));
			Run("wait 1.6");
			Assert.False(Find("SL07_Egg6").activeSelf);
		}

		[Fact]
		public void Page8TheWorkerCarriesTheFoodToTheStoreAndComesBack()
		{
			Assert.Contains("[audio] An_037", Run("load SL8\ntap -3.5 1.6\nwait 0.95"));
			// At 0.95 s the worker is at the store at (3, 0.2) with the food hidden. After 1.1 s
			// more it is back at the tap point and the food shows again.
			At("SL08_AntA", 3f, 0.2f);
			Assert.False(Find("SL08_Food").activeSelf);
			Run("wait 1.1");
			At("SL08_AntA", -3.5f, 1.6f);
			Assert.True(Find("SL08_Food").activeSelf);
			Assert.Contains("[audio] An_010", Run("tap 2.8 -1.4"));
		}

		[Fact]
		public void Page8ATapJustAfterTheWorkerIsBackStartsAWholeNewTrip()
		{
			// Its arrival used to queue one reset a frame for a second: the next trip was cut short.
			Run("load SL8\ntap -3.5 1.6\nwait 2.1\ntap -3.5 1.6\nwait 0.5");
			// 0.5 s into the second trip the worker is past x -2, and at 1 s it has reached the
			// store, so the trip ran its full length.
			Assert.True(Find("SL08_AntA").transform.position.x > -2f);
			Run("wait 0.5");
			At("SL08_AntA", 3f, 0.2f);
		}

		[Fact]
		public void Page9TheFoodIsEatenInThreeTapsAndComesBack()
		{
			var text = Run("load SL9\ntap 2.6 -1.2\ntap 2.6 -1.2\ntap 2.6 -1.2");
			Assert.Equal(3, Count(text, "[audio] An_032"));
			// Three taps leave the food's animation at its last frame, normalized time 1.
			Assert.Equal(1f, Find("SL09_Food").GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime);
			// The food comes back between 0.6 s and 0.9 s after the taps, with its cue, and its
			// animation is set back to time 0.
			Assert.DoesNotContain("An_033", Run("wait 0.6"));
			Assert.Contains("[audio] An_033", Run("wait 0.3"));
			Assert.Equal(0f, Find("SL09_Food").GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime);
			Assert.Contains("[audio] An_010", Run("tap -2.6 0.8"));
		}
	}
}
