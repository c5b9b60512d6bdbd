// Game 06, feed the larva (host/Scenes.GL06.cs): foods dragged onto the mouth fill the meter; a full meter turns the
// larva into the pupa and then the adult ant.
using UnityEngine;
using Xunit;

namespace Ant.Tests
{
	public class FeedLarvaTests : HostTest
	{
		// Where the foods lie once the tray has slid in, and the larva's mouth.
		const string Sugar = "-0.62 -2.94", Apple = "-3.62 -2.94", LeafA = "2.38 -2.94", Mouth = "0 0.11";

		// Picks the food up, holds it on the mouth for three bites, lets go.
		static string Feed(string food)
		{
			return "press " + food + "\npress " + Mouth + "\nwait 1.2\nrelease";
		}

		float Meter { get { return Find("GL06_EatUI/Process").transform.localPosition.x; } }

		[Fact]
		public void FiveSweetsTurnTheLarvaIntoAnAnt()
		{
			Run("load GL06\nwait 2.5");
			float trayY = Find("GL06_UI").transform.position.y;
			for (int i = 0; i < 5; i++) {
				// The sugar comes back to its slot about five seconds after it was eaten.
				Run(Feed(Sugar) + "\nwait 5");
			}
			string output = Output;
			Assert.Equal(15, Count(output, "[audio] An_064"));
			Assert.Equal(5, Count(output, "[audio] An_062"));
			Assert.Equal(1.5f, Meter, 3);
			// The tray and the meter have left the screen.
			Assert.Equal(trayY - 3f, Find("GL06_UI").transform.position.y, 1);
			Assert.True(Find("GL06_EatUI").transform.position.x < -5.5f);
			Assert.False(Find("GL06_AntBady").activeSelf);
			Assert.True(Find("__/GL06_AntPupa").activeSelf);
			Assert.Contains("[audio] An_108", output);

			// The pupa runs three times and walks off; then the adult ant, which walks after its two idles, and the
			// celebration, once.
			output = Run("wait 15");
			Assert.True(Find("__/GL06_AdultAntBady").activeSelf);
			Assert.Equal("walk", State("__/GL06_AdultAntBady"));
			Assert.Contains("[audio] An_110", output);
			Assert.Equal(1, Count(output, "[celebration] GL06"));
			Assert.Equal(1, Count(output, "[audio] An_049"));
		}

		[Fact]
		public void BadOrDroppedFoodLeavesTheMeterEmpty()
		{
			// A tap on the idle larva: one shake of the head.
			string output = Run("load GL06\nwait 2.5\ntap 2 1");
			Assert.Equal(1, Count(output, "[audio] An_060"));

			output = Run(Feed(LeafA) + "\nwait 0.5");
			Assert.Contains("[audio] An_063", output);
			Assert.Equal(-1.5f, Meter, 3);

			// The apple let go away from the mouth falls, the larva is angry, and the apple comes back uneaten.
			output = Run("drag " + Apple + " -3 0 0.5\nwait 0.2");
			Assert.Contains("[audio] An_066", output);
			Assert.DoesNotContain("[audio] An_064", output);
			var apple = Find("GL06_UI/Food0_Apple");
			Run("wait 8");
			Assert.Equal(new Vector3(-7.5f, 0.9f, -1f), apple.transform.localPosition);
			Assert.Equal(-1.5f, Meter, 3);
			Assert.True(Find("GL06_AntBady").activeSelf);
		}
	}
}
