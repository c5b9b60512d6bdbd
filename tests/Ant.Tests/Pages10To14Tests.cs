/*
 * Loads pages SL10 to SL14 through the shared host and checks, after taps and waits on the engine
 * clock, which audio cues print, which animator states are current and where objects stand. Each
 * test gets a new instance and so a fresh engine from the base constructor, which means the waits
 * in one script count from that test's own load.
 */
using UnityEngine;
using Xunit;

namespace Ant.Tests
{
	// Book pages 10 to 14, loaded and tapped through the host as a player would.
	public class Pages10To14Tests : HostTest
	{
		/// <summary>
		/// An overload next to the base's asserting At: this one returns the position, for range
		/// checks and single-axis checks.
		/// </summary>
		static Vector3 At(string name) { return Find(name).transform.position; }

		[Fact]
		public void Page10EitherAntStartsTheFightOnceAndTheShadowFollowsTheHead()
		{
			var text = Run("load SL10\ntap 2 -0.5\nwait 0.7");
			Assert.Equal("run", State("SL10_AntA"));
			Assert.Equal("run", State("SL10_AntB"));
			Assert.InRange(At("SL10_Shadow").x, 1f, 1.05f);   // head lunged to local x -2
			text += Run("tap -2 -0.5\nwait 1");
			// The second tap, on the other ant, comes while the fight from the first tap still
			// runs, so the cue is counted once over both scripts.
			Assert.Equal(1, Count(text, "[audio] An_010"));
			// Compared to two decimal places: once the fight has ended, the shadow is back at x 2.
			Assert.Equal(2f, At("SL10_Shadow").x, 2);
			// With the fight over, a new tap starts it again.
			Assert.Contains("[audio] An_010", Run("tap -2 -0.5"));
		}

		[Fact]
		public void Page11TheFoodSwapsAndTheThrowIsNotCutByAParkedFood()
		{
			var text = Run("load SL11\ntap 0.7 1.22");
			Assert.Contains("[audio] An_006", text);
			// The tapped food is parked off screen at x -8, and the other food takes its place at
			// the tap point.
			Assert.Equal(-8f, At("SL11_Food01").x, 2);
			At("SL11_Food02", 0.7f, 1.22f);
			Assert.Equal("init", State("SL11_Food02"));
			// The parked foods' idle would wrap at 2 s, in the middle of this throw.
			text = Run("wait 1\ntap -1.5 0.3\nwait 0.9");
			Assert.Contains("[audio] An_007", text);
			Assert.Equal("SL02_AntB_Parabolic", State("AL11_Player"));
			Assert.Equal("run", State("SL11_Food02"));
		}

		[Fact]
		public void Page12TheAntWalksHomeTalksAndWalksBackAndTheHoleSendsOutItsCreatures()
		{
			var text = Run("load SL12\ntap -4 -2.2\nwait 1.8");
			Assert.Contains("[audio] An_009", text);
			Assert.Contains("[audio] An_039", text);
			// Partway through the trip the walker stands at the far end, and 2.9 s later it is
			// back on its start point, idle.
			At("SL12_AntA", 0.6f, -1.2f);
			Assert.Equal("SL12_AntA_Action", State("SL12_AntB"));
			Run("wait 2.9");
			At("SL12_AntA", -4f, -2.2f);
			Assert.Contains("IdleState", Run("show SL12_AntA"));

			// Each hamster tap moves B half a unit right and A half a unit left. A second tap
			// during that motion plays no second cue, and 1.2 s later B is back at 2.8.
			Assert.Equal(2.8f, At("SL12_HamsterB").x, 2);
			text = Run("tap 2.8 1.6\nwait 0.4");
			Assert.Equal(3.3f, At("SL12_HamsterB").x, 2);
			Assert.Equal(2.3f, At("SL12_HamsterA").x, 2);
			text += Run("tap 2.8 1.6\nwait 1.2");
			Assert.Equal(1, Count(text, "[audio] An_158"));
			Assert.Equal(2.8f, At("SL12_HamsterB").x, 2);
		}

		[Fact]
		public void Page13OneTapAnimatesTheGroupAndIsRefusedWhileItRuns()
		{
			// There is no wait between the two taps, so the second comes while the group still
			// runs and adds no cue.
			var text = Run("load SL13\ntap 0 -1\ntap 1 -1");
			Assert.Equal(1, Count(text, "[audio] An_010"));
			foreach (var name in new[] { "SL13_Sprite", "SL13_Sprite/SL13_AntA", "SL13_Sprite/SL13_AntC" }) {
				Assert.Equal("run", State(name));
			}
			// Two seconds on, the group takes a tap again.
			Assert.Contains("[audio] An_010", Run("wait 2\ntap 0 -1"));
		}

		[Fact]
		public void Page14TheMushroomIsEatenAndRegrowsAndTheAphidBlowsABubble()
		{
			var text = Run("load SL14\ntap 1.2 -1.8\nwait 1.1");
			Assert.Contains("[audio] An_042", text);
			// Eating hides the mushroom. By 3.1 s after the tap (1.1 + 1.2 + 0.8) it is active
			// again, in its growth state.
			Assert.False(Find("SL14_MushFood").activeSelf);
			Assert.DoesNotContain("An_042", Run("wait 1.2\ntap 1.2 -1.8"));   // nothing left to eat yet
			Run("wait 0.8");
			Assert.True(Find("SL14_MushFood").activeSelf);
			Assert.Equal("growth", State("SL14_FoodMush"));

			text = Run("tap -0.9 0");
			Assert.Contains("[audio] An_040", text);
			Assert.Equal("run", State("SL14_Aphid"));
			// The bubble effect is spawned at a fixed point, not at the tap at (-0.9, 0).
			At("SL14_FX(Clone)", -2.16f, 1.06f);
			Assert.Contains("[audio] An_041", Run("wait 2"));
			// Two seconds later the bubble has played its second cue and its clone is gone.
			Assert.Null(AntHost.CommandLoop.Find("SL14_FX(Clone)"));
		}

		[Theory]
		[InlineData(0, "SL14_Text_English")]
		[InlineData(1, "SL14_Text_Chinese")]
		public void Page14TextPictureFollowsTheBooksLanguage(int language, string sprite)
		{
			// The language is picked in the settings panel, and then the page is loaded again so
			// that its text picture is set from the new choice.
			var text = Run("load SL14\nclick SpriteMenu\nclick Content/Container" + language + "\nload SL14\nshow L14Texture");
			Assert.Contains("sprite=" + sprite, text);
		}
	}
}
