// Game 11, catch the sweets (host/Scenes.GL11.cs): the player drags the ant under the falling sweets; 15 in the basket
// end the game, a caught bomb blasts, pauses the drops and empties the basket.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using AntHost;
using UnityEngine;
using Xunit;

namespace Ant.Tests
{
	public class CatchSweetsTests : HostTest
	{
		// The props still falling on screen, lowest first.
		static List<Transform> Falling<T>() where T : GL11Prop
		{
			return Engine.Roots.Where(r => r.activeInHierarchy && r.GetComponent<T>() != null)
				.Select(r => r.transform).Where(t => t.position.y > -1.9f && t.position.y < 4.2f && Mathf.Abs(t.position.x) < 4.5f)
				.OrderBy(t => t.position.y).ToList();
		}

		static string Shown(string path)
		{
			return Find(path).GetComponent<SpriteRenderer>().sprite.name;
		}

		static string Score { get { return Shown("GL11Score/Num1") + Shown("GL11Score/Num0"); } }

		static string Fsm { get { return Inspect.CurrentState(Find("GL11Player")); } }

		// One look and one short drag, as a player does: under the lowest sweet (or bomb), away from bombs. The ant is
		// held by its upper body, above the shell's navigation bar, which takes the taps at the bottom of the screen.
		string Chase(bool bomb)
		{
			float ant = Find("GL11Player").transform.position.x;
			var aim = bomb ? Falling<GL11Bomb>() : Falling<GL11Sugar>();
			float target = aim.Count > 0 ? aim[0].position.x : ant;
			foreach (var b in bomb ? new List<Transform>() : Falling<GL11Bomb>()) {
				if (Mathf.Abs(b.position.x - target) < 1f || Mathf.Abs(b.position.x - ant) < 1f) {
					float side = ant > b.position.x ? 1.3f : -1.3f;
					target = b.position.x + (Mathf.Abs(b.position.x + side) > 4f ? -side : side);
				}
			}
			float dx = Mathf.Clamp(target - ant, -0.5f, 0.5f);
			if (Mathf.Abs(dx) < 0.12f) {
				return Run("wait 0.1");
			}
			return Run(string.Format(CultureInfo.InvariantCulture, "drag {0} -2.3 {1} -2.3 0.2", ant, ant + dx));
		}

		[Fact]
		public void FifteenCaughtSweetsEndTheGameWithTheCelebration()
		{
			Run("load GL11\nwait 0.6");
			Assert.Equal("GL11Player:RUNSTATE", Fsm);
			string output = "";
			for (int i = 0; i < 3000 && !output.Contains("[celebration]"); i++) {
				output += Chase(false);
			}
			output += Run("wait 2");
			Assert.Contains("[celebration] GL11 1s", output);
			Assert.True(output.IndexOf("[audio] An_049") > output.IndexOf("[celebration]"));
			Assert.Contains("[audio] An_102", output);
			Assert.Equal("num1num5", Score);
			Assert.Equal("den1den5", Shown("GL11Score/Denominator1") + Shown("GL11Score/Denominator0"));
			Assert.False(Find("GL11Player").activeSelf);
			Assert.True(Find("GL11GameCompleteEffect/Mask").activeSelf);
			Assert.Equal(1f, Find("GL11GameCompleteEffect/Role").transform.localScale.x, 2);
			// The sweets still in the air were dropped out of the game and nothing falls any more (sweets that a bomb,
			// caught by chance, flung out of the basket, fly on as triggers).
			Assert.Empty(Falling<GL11Prop>());
			Assert.DoesNotContain(Engine.Roots, r => r.GetComponent<GL11Prop>() != null && r.transform.position.y < -4f
				&& !r.GetComponent<Collider2D>().isTrigger);
		}

		[Fact]
		public void TheFifteenthAndSixteenthSweetLandingInOneStepEndTheGameOnce()
		{
			Run("load GL11\nwait 0.6");
			for (int i = 0; i < 16; i++) {
				GL11Manager.Single.OnAddOneProp(1);
			}
			// All sixteen on the basket's bottom, caught in the next physics step.
			foreach (var t in Falling<GL11Sugar>()) {
				t.position = new Vector3(0f, -1.8f, 0f);
			}
			string output = Run("wait 3");
			Assert.Equal(1, Count(output, "[audio] An_102"));
			Assert.Equal(1, Count(output, "[audio] An_049"));
			Assert.Equal("num1num5", Score);
		}

		[Fact]
		public void ACaughtBombPausesTheDropsAndEmptiesTheBasket()
		{
			Run("load GL11\nwait 0.6");
			for (int i = 0; i < 2000 && Find("BecomeStatic").transform.childCount < 2; i++) {
				Chase(false);
			}
			// One drag can catch two sweets at once: the score counts what lies in the basket.
			Assert.Equal("num0num" + Find("BecomeStatic").transform.childCount, Score);
			string output = "";
			for (int i = 0; i < 2000 && !output.Contains("An_096"); i++) {
				// Bombs fall at their own speed, faster than the sweets' 2 to 3 (until they touch the basket).
				Assert.All(Falling<GL11Bomb>().Where(b => b.position.y > 0f && b.position.y < 3.9f),
					b => Assert.InRange(-b.GetComponent<Rigidbody2D>().velocity.y, 5f, 6f));
				output += Chase(true);
			}
			Assert.Equal("GL11Player:BaseState", Fsm);
			var before = new HashSet<GL11Prop>(Object.FindObjectsOfType<GL11Prop>());
			output += Run("wait 1");
			Assert.Contains("[audio] An_097", output);
			Assert.Contains("[audio] An_098", output);
			Assert.Contains("[handheld] Vibrate", output);
			Assert.Equal("num0num0", Score);
			Assert.Equal(0, Find("BecomeStatic").transform.childCount);
			// Nothing drops while the ant is down (checked frame by frame); then play goes on.
			for (int i = 0; i < 150 && Fsm == "GL11Player:BaseState"; i++) {
				Assert.Subset(before, new HashSet<GL11Prop>(Object.FindObjectsOfType<GL11Prop>()));
				Run("wait 0.03");
			}
			Assert.Equal("GL11Player:RUNSTATE", Fsm);
			Run("wait 1");
			Assert.Contains(Object.FindObjectsOfType<GL11Prop>(), p => !before.Contains(p));
			Assert.True(Find("BecomeStatic").GetComponent<Collider2D>().enabled);
		}
	}
}
