// Game 10, the ant fight (host/Scenes.GL10.cs): five drum taps in 4 s make the player's ant punch, the AI punches on
// a timer, power-ups fall; the side pushed past 1.4 falls into the water. The two event vocabularies meet by value.
using System.Globalization;
using System.Linq;
using AntHost;
using UnityEngine;
using Xunit;

namespace Ant.Tests
{
	public class AntFightTests : HostTest
	{
		float FightX { get { return Find("GL10_Fight").transform.position.x; } }

		static string At(GameObject go)
		{
			var p = go.transform.position;
			return string.Format(CultureInfo.InvariantCulture, "{0} {1}", p.x, p.y);
		}

		// Taps the drum where it stands now (it jumps after the fifth tap).
		string Drum(int taps)
		{
			string at = At(Find("GL10Input")), script = "";
			for (int i = 0; i < taps; i++) {
				script += "tap " + at + "\n";
			}
			return Run(script);
		}

		// The home screen first, then the game, past its VS 3-2-1 GO intro (3.9 s).
		void Open()
		{
			Run("wait 1\nload GL10\nwait 4");
		}

		// A power-up bubble as the spawner makes it, caught in the air above the ants and tapped.
		string TapProp(GL10Prop.PTOP_TYPE type, string name, float wait)
		{
			GL10Manager.Single.ShowOneProp(type);
			Engine.Roots.Last(r => r.name == name + "(Clone)").transform.position = new Vector3(0f, 2f, -2f);
			return Run("tap 0 2\nwait " + wait.ToString(CultureInfo.InvariantCulture));
		}

		[Fact]
		public void DrummingWinsTheFightAndCelebrates()
		{
			Open();
			string output = Drum(5) + Run("wait 0.3");
			Assert.Contains("[audio] An_082", output);
			Assert.NotNull(CommandLoop.Find("GL10_papa(Clone)"));
			Assert.True(FightX > 0.1f);
			for (int i = 0; i < 80 && FightX <= 1.4f; i++) {
				Drum(5);
				Run("wait 0.3");
			}
			output = Run("wait 8");
			Assert.Contains("[audio] An_091", output);
			Assert.Contains("[audio] An_092", output);
			Assert.Contains("Game Win", output);
			Assert.Contains("[celebration] GL10", output);
			Assert.Contains("[audio] An_049", output);
			Assert.False(Find("GL10PlayerB").activeSelf);
			Assert.Equal(1.5f, Find("GL10Victory/Actor").transform.localScale.x, 2);
		}

		[Fact]
		public void TheAiWinsAloneThenATapReplaysFromTheIntro()
		{
			Open();
			string output = Run("wait 40");
			Assert.Contains("[audio] An_090", output);
			Assert.Contains("[audio] An_093", output);
			Assert.Equal(0f, Find("GL10_Lose/E").transform.position.y, 3);
			Assert.DoesNotContain("Game Win", output);

			output = Run("tap 0 0\nwait 3.7");
			Assert.Contains("[audio] An_114", output);
			Assert.False(Find("GL10_Lose/L").activeSelf);
			Assert.Equal("GL10PlayerA:IdleAnimationState", Inspect.CurrentState(Find("GL10PlayerA")));
			Assert.Equal(1f, Find("GL10PlayerA").GetComponent<SpriteRenderer>().color.a);
			Drum(5);
			Run("wait 0.1");
			Assert.Equal(0.16f, FightX, 3);
		}

		[Fact]
		public void PowerUpsReachTheFight()
		{
			Open();
			// The strength pill: three times the push for 4 s.
			Assert.Contains("[audio] An_087", TapProp(GL10Prop.PTOP_TYPE.T_Daliwan, "GL10Prop_Daliwan", 0.6f));
			Drum(5);
			Run("wait 0.1");
			Assert.Equal(0.48f, FightX, 3);
			// The lightning: both ants are stunned out of sight for 1.2 s, which also ends the pill.
			string output = TapProp(GL10Prop.PTOP_TYPE.T_Shandian, "GL10Prop_Shandian", 1.3f);
			Assert.Contains("[audio] An_085", output);
			Assert.False(Find("GL10PlayerA").activeSelf);
			Assert.Null(CommandLoop.Find("GL10_effect_dali(Clone)"));
			Run("wait 1.3");
			Assert.True(Find("GL10PlayerB").activeSelf);
			// The poison mushroom, which the spawner never drops, opens its slot when it does come.
			TapProp(GL10Prop.PTOP_TYPE.T_Dumogu, "GL10Prop_Dumogu", 0.55f);
			Assert.NotNull(CommandLoop.Find("GL10_effect_zhongdu(Clone)"));
		}

		[Fact]
		public void LightningsInFlightStrikeButNoneOnItsWayAtTheWinningPunch()
		{
			Open();
			// Two lightnings in flight at once: the first strikes as its clip ends, though the second is on its way.
			TapProp(GL10Prop.PTOP_TYPE.T_Shandian, "GL10Prop_Shandian", 0.3f);
			string strike = TapProp(GL10Prop.PTOP_TYPE.T_Shandian, "GL10Prop_Shandian", 1f);
			Assert.Contains("[audio] An_085", strike);
			Assert.False(Find("GL10PlayerA").activeSelf);

			// A new fight, before the AI's first punch: the winning punch lands in the last frame of a bolt on its way.
			Open();
			Find("GL10_Fight").transform.position = new Vector3(1.3f, 0f, 0f);
			Drum(4);
			// The bubble's reveal takes 0.5 s, then the bolt plays for 0.6 s: the winning punch lands in its last frame.
			TapProp(GL10Prop.PTOP_TYPE.T_Shandian, "GL10Prop_Shandian", 1f);
			string output = Drum(1) + Run("wait 3");
			Assert.Contains("[audio] An_090", output);
			Assert.DoesNotContain("[audio] An_085", output);
			Assert.Contains("[audio] An_091", output);
			Assert.Contains("[audio] An_092", output);
		}
	}
}
