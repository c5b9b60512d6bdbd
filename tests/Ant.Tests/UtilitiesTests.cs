/*
 * Tests small framework pieces directly: QuickList's buffer, IWDelegate's owner check, touch
 * routing in CEGameBase through a nested Game with its Held state, and AntBase's wait helper
 * through Waiter. Destruction and timed polls take effect only as the engine advances, so those
 * tests run host waits between steps.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Ant.Tests
{
	// The framework's small utilities: QuickList, IWDelegate, CEGameBase's touch routing, AntBase.StartWaitToComplete.
	public class UtilitiesTests : HostTest
	{
		[Fact]
		public void QuickListKeepsOrderGrowsAndToArrayTrimsOrGivesNullWhenEmpty()
		{
			var list = new QuickList<int>(0);
			for (int i = 0; i < 40; i++) {
				list.Add(i);
			}
			// Forty adds, starting from a capacity of 0, leave a 64-slot buffer.
			Assert.Equal(64, list.m_buffer.Length);
			// Remove(0) drops the value 0, RemoveAt(1) then drops the value 2, which is now at
			// index 1, and removing the absent 99 changes nothing. That leaves 40 - 2 = 38 items,
			// starting 1, 3, 4.
			list.Remove(0);
			list.RemoveAt(1);
			list.Remove(99);
			Assert.Equal(38, list.Count);
			Assert.Equal(new[] { 1, 3, 4 }, new[] { list[0], list[1], list[2] });
			// ToArray trims to Count, not to the buffer's length, and on an empty list it gives
			// null.
			Assert.Equal(38, list.ToArray().Length);
			list.Clear();
			Assert.Null(list.ToArray());
			list.Add(7);
			Assert.Equal(new[] { 7 }, list.ToArray());
		}

		[Fact]
		public void DelegateOfADestroyedScriptIsNullAndANullActionIsSkipped()
		{
			var owner = new GameObject("owner").AddComponent<Waiter>();
			int calls = 0;
			var d = new IWDelegate(owner, () => calls++);
			d.Doing();
			// A null action is skipped without throwing.
			new IWDelegate(owner, null).Doing();
			Assert.False(d.IsNull());
			Object.Destroy(owner.gameObject);
			// Unity's Destroy takes effect at the end of a frame, so a short wait is needed before
			// IsNull turns true.
			Run("wait 0.05");
			Assert.True(d.IsNull());
			Assert.Equal(1, calls);
		}

		/// <summary>
		/// A minimal game on CEGameBase. Held logs each update, takes a touch only when it hits the
		/// game's collider, and logs moves and releases.
		/// </summary>
		public class Game : CEGameBase<Game>
		{
			public readonly List<string> Log = new List<string>();

			class Held : IBaseState<Game>
			{
				public override void Execute(CEGameBase g) { Target.Log.Add("tick"); }
				public override bool OnTouchDown(CEGameTouch t) { return t.IsHitCollider2D(Target.GetComponent<Collider2D>()); }
				public override void OnTouchMove(CEGameTouch t) { Target.Log.Add("move " + Mathf.Round(t.WorldPosition.x)); }
				public override void OnTouchUp(CEGameTouch t) { Target.Log.Add("up"); }
			}

			public void Hold() { MainFSM.ChangeState(new Held()); }
		}

		/// <summary>
		/// Builds a touch from a world point through the main camera's screen projection.
		/// </summary>
		static CEGameTouch At(float x, float y)
		{
			return new CEGameTouch(Camera.main.WorldToScreenPoint(new Vector3(x, y, 0f)));
		}

		[Fact]
		public void GameTouchGoesToTheCurrentStateAndIsAcceptedWhenThereIsNone()
		{
			var game = Game.Single;
			Assert.Equal("Game", game.name);
			game.gameObject.AddComponent<BoxCollider2D>();
			game.transform.position = new Vector3(2f, 1f, 0f);
			// With no state set yet, a touch anywhere is accepted.
			Assert.True(game.OnTouchDown(At(-3f, 0f)));
			game.OnTouchMove(At(-3f, 0f));

			game.Hold();
			// The wait runs updates, so Held logs a tick before any touch.
			Run("wait 0.05");
			// Held takes only touches on the collider, which is now at (2, 1).
			Assert.False(game.OnTouchDown(At(-3f, 0f)));
			Assert.True(game.OnTouchDown(At(2f, 1f)));
			game.OnTouchMove(At(4f, 1f));
			game.OnTouchUp(At(4f, 1f));
			Assert.Equal("tick", game.Log[0]);
			// The move is logged at x 4 after rounding. Ticks are filtered out because their count
			// depends on frames.
			Assert.Equal(new[] { "move 4", "up" }, game.Log.FindAll(s => s != "tick"));
		}

		public class Waiter : AntBase
		{
			public void Wait(System.Func<bool> done, System.Action then, float poll) { StartWaitToComplete(done, then, poll); }
		}

		[Fact]
		public void WaitToCompletePollsUntilTrueThenCallsOnceAndAtOnceWhenAlreadyTrue()
		{
			var waiter = new GameObject("waiter").AddComponent<Waiter>();
			bool done = false;
			int calls = 0;
			// Polls at about 0.4 s and 0.8 s see false; the one at 1.2 s sees true.
			waiter.Wait(() => done, () => calls++, 0.4f);
			Run("wait 1");
			done = true;
			// Done is set at 1 s, so no poll has seen it by 1.1 s, and the poll near 1.2 s sees it
			// and calls once.
			Run("wait 0.1");
			Assert.Equal(0, calls);
			Run("wait 0.2");
			Assert.Equal(1, calls);
			Run("wait 1");
			Assert.Equal(1, calls);

			// When the condition is already true, the action runs at once, inside the call.
			waiter.Wait(() => true, () => calls++, 0.5f);
			Assert.Equal(2, calls);
		}
	}
}
