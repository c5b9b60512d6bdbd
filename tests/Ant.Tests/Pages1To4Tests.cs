/*
 * Plays pages AL1 to SL4 through the shared host, tapping at world points and waiting on the
 * engine clock. It asserts on printed audio cues, animator states, positions, sound sources and
 * clone lifetimes. Counting a cue in one script's output shows whether a repeated tap was refused
 * while an action still ran.
 */
using UnityEngine;
using Xunit;

namespace Ant.Tests
{
	// Book pages 1 to 4, loaded and tapped through the host as a player would.
	public class Pages1To4Tests : HostTest
	{
		[Fact]
		public void Page1FlowerPlaysItsClickOncePerRun()
		{
			// The second tap, made at another point on the flower while its click runs, plays no
			// second cue.
			var text = Run("load AL1\ntap 1.5 -0.5\ntap 1.5 0");
			Assert.Equal(1, Count(text, "[audio] An_005"));
			Assert.Equal("AL01_Flower_Click", State("AL01_Flower"));
			// After 1.6 s the click has ended, and one more tap plays the cue once.
			Assert.Equal(1, Count(Run("wait 1.6\ntap 1.5 -0.5"), "[audio] An_005"));
		}

		[Fact]
		public void Page2FoodSwapsAndTheThrowKeepsInStepAcrossTheParkedFoodsIdleLoop()
		{
			var text = Run("load SL2\ntap 0.7 1.22");
			Assert.Contains("[audio] An_006", text);
			At("SL02_Food01", -8f, 0f);
			At("SL02_Food02", 0.7f, 1.22f);
			Assert.Equal("init", State("SL02_Food02"));

			// Thrown just before the parked foods' idle clips loop (2 s after the load): the throw still runs through.
			text = Run("wait 1.5\ntap -1.5 0.3\nwait 0.7");
			Assert.Equal("SL02_AntB_Parabolic", State("SL02_AntB"));
			Assert.Equal("run", State("SL02_Food02"));
			Assert.Contains("[audio] An_007", text);

			// The walking ant goes to the path's end and back, its crawl sound stopped; the dinosaur roars.
			Assert.Contains("[audio] An_009", Run("tap -4.3 -0.9\nwait 0.9"));
			// Halfway out the ant is past x 0.4. After 1.2 s more it is back at the tapped start
			// point.
			Assert.True(Find("SL02_AntA").transform.position.x > 0.4f);
			Run("wait 1.2");
			At("SL02_AntA", -4.3f, -0.9f);
			Assert.False(Find("SL02_AntA").GetComponent<AudioSource>().isPlaying);
			Assert.Equal(1, Count(Run("tap 3.6 0.8\nwait 1.6"), "[audio] An_008"));   // one roar a tap
		}

		[Fact]
		public void Page3EachBodyPartHasItsClipAndTheRareAntsFlySoundStopsAtTheEnd()
		{
			// The tap on the chest comes during the first part's clip and is refused: no An_012
			// plays, and the state stays AntPalate until the tap 1.1 s later.
			var text = Run("load AL3\ntap -2 0.4\ntap 1 0.1");
			Assert.Equal(1, Count(text, "[audio] An_159"));
			Assert.DoesNotContain("An_012", text);
			Assert.Equal("AntPalate", State("AL03_Ant"));
			text = Run("wait 1.1\ntap 1 0.1");
			Assert.Contains("[audio] An_012", text);
			Assert.Equal("AntChest", State("AL03_Ant"));

			Assert.Contains("[audio] An_013", Run("tap 3.2 2.2\nwait 2"));
			Assert.Equal("run2", State("AL03_RareAnt"));
			// The rare ant's own AudioSource plays during the flight and is stopped once the
			// standby state begins.
			var fly = Find("AL03_RareAnt").GetComponent<AudioSource>();
			Assert.True(fly.isPlaying);
			Run("wait 1.1");
			Assert.False(fly.isPlaying);
			Assert.Equal("AntRareStandby", State("AL03_RareAnt"));
		}

		[Fact]
		public void Page4TreeSparklesAtTheTapAndAFallenThingComesBackAndFallsAgain()
		{
			var text = Run("load SL4\ntap -3 1.5\ntap 0.3 2.6");
			Assert.Contains("[audio] An_016", text);
			Assert.Contains("[audio] An_015", text);
			// The sparkle is spawned just below the tap, at y 1.25 for a tap at y 1.5, and it is
			// gone within a second.
			At("SL04_TreeEffect(Clone)", -3f, 1.25f);
			Run("wait 1");
			Assert.Null(AntHost.CommandLoop.Find("SL04_TreeEffect(Clone)"));

			// Both taps reach the item's click handler, but only the first plays the cue. After
			// 0.5 s the item has dropped below y 0 and turned.
			text = Run("tap 0.3 0.4\ntap 0.3 0.4\nwait 0.5");
			Assert.Equal(2, Count(text, "Click SL04_Foll01"));
			Assert.Equal(1, Count(text, "[audio] An_014"));
			var item = Find("SL04_Foll01");
			Assert.True(item.transform.position.y < 0f && item.transform.eulerAngles.z != 0f);
			// Three seconds later it is back at its start, upright and with its gravity scale at 0
			// again, so it can fall once more.
			Run("wait 3");
			At("SL04_Foll01", 0.3f, 0.4f);
			Assert.Equal(0f, item.transform.eulerAngles.z);
			Assert.Equal(0f, item.GetComponent<Rigidbody2D>().gravityScale);
			Assert.Contains("[audio] An_014", Run("tap 0.3 0.4"));
		}
	}
}
