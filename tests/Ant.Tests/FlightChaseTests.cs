/*
 * Plays game G4, the flight chase, through the host's command loop. Most tests load the scene,
 * wait out the intro, drag once to start the spawns, then steer the player into one kind of
 * spawned enemy and check states, audio cues and objects. Begin and Chase share the host's scene
 * through Run and Find. Chase presses on the player first and then moves the held finger onto the
 * enemy, so the first press of each hold must land on the player. The last test reseeds Unity's
 * random generator on each run to check the spawn order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using AntHost;
using UnityEngine;
using Xunit;

namespace Ant.Tests
{
	public class FlightChaseTests : HostTest
	{
		// The intro flight and the finger guide, then the first drag, which starts the spawns.
		void Begin()
		{
			Run("load G4\nwait 9");
			Assert.Equal("G4Player:RunState", Inspect.CurrentState(Find("Player")));
			Run("drag -3 0 -2 0 0.5");
		}

		// Steers into the first live enemy of that name (press on the player, the finger then follows the enemy),
		// letting go while there is none ahead, until done() holds.
		void Chase(string enemy, Func<bool> done)
		{
			// Tracks whether a press is down: the first press lands on the player, later ones on
			// the enemy, so the finger drags the player toward it.
			bool held = false;
			// Capped at 3000 steps, so a run that never meets the enemy still ends and the
			// assertion below reports it.
			for (int i = 0; i < 3000 && !done(); i++) {
				var p = Find("Player").transform.position;
				var e = CommandLoop.Find(enemy + "(Clone)");
				// Steers only while the player is controllable and the enemy is live, on screen (x
				// below 5) and at most half a unit behind the player. Otherwise it lets go, so the
				// player is not dragged after a passed or spent enemy.
				if (Inspect.CurrentState(Find("Player")) == "G4Player:RunState" && e != null
					&& Inspect.CurrentState(e).EndsWith(":EnemyState") && e.transform.position.x < 5f && e.transform.position.x > p.x - 0.5f) {
					var at = held ? e.transform.position : p;
					Run(string.Format(CultureInfo.InvariantCulture, "press {0} {1}", at.x, at.y));
					held = true;
				} else {
					Run("release");
					held = false;
				}
			}
			// Lets go after the loop, so no press stays down into the test's later steps.
			Run("release");
			Assert.True(done(), "never met " + enemy);
		}

		/// <summary>
		/// The new modifier hides the inherited member of the same name; this one returns the
		/// current FSM state of the object at the path.
		/// </summary>
		new static string State(string path) { return Inspect.CurrentState(Find(path)); }

		[Fact]
		public void PetalsFillTheTrayThenTheMaleCatchesTheFemale()
		{
			Run("load G4\nwait 9");
			Assert.Equal("G4Guidelines:SlideYourFinger", State("Guidelines"));
			Assert.Null(CommandLoop.Find("Huaban(Clone)"));
			Run("drag -3 0 -2 0 0.5");
			Assert.False(Find("Guidelines").activeSelf);
			Assert.Equal("G4Manager:CmdShowEnemy", State("G4Manager"));

			Chase("Huaban", () => State("Player") == "G4Player:MaxSpeedCatchUpWife");
			Assert.Contains("[audio] An_057", Output);
			Assert.Equal(0.09f, G4Manager.Single.PlayerSpeed, 3);

			var end = Run("wait 15");
			Assert.Equal("GL04_huaban_full", Find("ShoujiHuaban/Hua4").GetComponent<SpriteRenderer>().sprite.name);
			Assert.Contains("[celebration] G4", end);
			Assert.Contains("[audio] An_049", end);
			Assert.True(Find("PlayerWife").transform.localScale.x < 0f);
			Assert.True(Find("G4_HeartSystem").GetComponent<ParticleSystem>().isPlaying);
			Assert.Equal(0f, G4Manager.Single.PlayerSpeed);
		}

		[Fact]
		public void ACloudShocksThePlayerWhoThenBlinksUnhurtable()
		{
			Begin();
			Chase("Wuyun", () => Output.Contains("[audio] An_056"));
			Assert.Equal("G4Player:ChuDianState", State("Player"));
			Assert.True(Find("Player/Dian").activeSelf);
			Assert.False(Find("Player/Idle").activeSelf);
			Assert.Contains(Engine.Roots, r => r.name == "Wuyun(Clone)" && r.transform.Find("Lightning").gameObject.activeSelf);

			Run("wait 1.1");
			Assert.Equal("G4Player:RunState", State("Player"));
			Assert.True(Find("Player/Idle").activeSelf);
			Assert.Equal(0.5f, Find("Player/Idle/Body").GetComponent<SpriteRenderer>().color.a);
			Run("wait 1");
			Assert.Equal(1f, Find("Player/Idle/Body").GetComponent<SpriteRenderer>().color.a);
		}

		[Fact]
		public void ADandelionThePlayerFliesIntoBurstsAndIsGoneAfterItsClip()
		{
			Begin();
			Chase("Pugongying", () => Output.Contains("[audio] An_051"));
			// Taken at once, while the hit dandelion is in its none state; the null check below
			// relies on Unity's == reporting a destroyed object as null.
			var burst = Engine.Roots.First(r => r.name == "Pugongying(Clone)" && Inspect.CurrentState(r) == "G4Pugongying:none");
			Run("wait 0.5");
			Assert.Equal("run", burst.transform.Find("Body").GetComponent<Animator>().CurrentStateName(0));
			Run("wait 0.6");
			Assert.True(burst == null, "the burst dandelion is still there");
		}

		[Fact]
		public void ATornadoBlowsThePlayerOffAndItComesBack()
		{
			Begin();
			Chase("Longjuanfeng", () => Output.Contains("[audio] An_055"));
			Assert.Contains("[audio] An_050", Output);
			Assert.Equal("G4Player:LongjuanfengState", State("Player"));
			Assert.False(Find("Player/PlayerPosition").activeSelf);

			Run("wait 0.5");
			// Half a second in, the player is past the camera's right half-width, off screen.
			Assert.True(Find("Player").transform.position.x > IWCamera.Instance.HalfWidth);
			Run("wait 2.7");
			Assert.Equal("G4Player:RunState", State("Player"));
			Assert.True(Find("Player/PlayerPosition").activeSelf);
			Assert.True(Vector3.Distance(Find("Player").transform.position, new Vector3(-3f, 0f)) < 0.2f);
			Assert.Equal(Vector3.one, Find("Player").transform.localScale);
		}

		[Fact]
		public void TheBagsLastEntryIsNotHeldBackToTheEnd()
		{
			// The bag {1,0,2,2,0,3,1,3,2,2} is drawn without replacement; its last entry, a dandelion, must not
			// always come tenth.
			var tenth = new List<string>();
			// Six seeds give six deals; the test passes if at least one of them has a tenth spawn
			// that is not a dandelion.
			for (int seed = 1; seed <= 6; seed++) {
				UnityEngine.Random.seed = seed;
				Begin();
				var seen = new List<GameObject>();
				for (int i = 0; i < 3000 && seen.Count < 10; i++) {
					// Steps one frame at a time and records each new clone root in the order it
					// first appears, so seen[9] is the tenth spawn.
					Engine.Step();
					foreach (var r in Engine.Roots) {
						if (r.name.EndsWith("(Clone)") && !seen.Contains(r)) {
							seen.Add(r);
						}
					}
				}
				tenth.Add(seen[9].name);
			}
			Assert.Contains(tenth, n => n != "Pugongying(Clone)");
		}
	}
}
