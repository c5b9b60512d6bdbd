/*
 * Checks the SC framework's base rules in isolation: touch capture on SCTouch2D, state changes,
 * the command center and animation state marks. Probe is an empty SCTouch2D on a made object with
 * a BoxCollider2D, so the host's taps hit it. Recorder states and Count commands write into the
 * shared static Log. Each test clears the Log before the steps it checks and compares it as one
 * joined string.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Ant.Tests
{
	// The SC framework's rules that every page and game rests on, driven through the host's input and frame loop.
	public class FrameworkTests : HostTest
	{
		/// <summary>
		/// Static, so Recorder and Count write to it without a reference to the test.
		/// </summary>
		static readonly List<string> Log = new List<string>();

		class Probe : SCTouch2D { }

		class Recorder : SCTouch2D.BaseState
		{
			readonly string m_name;
			/// <summary>
			/// When set, the first move releases the touch, so the drag logs only "down move".
			/// </summary>
			public bool Release;
			public Recorder(string name) { m_name = name; }
			public override void Enter(SCTouch2D t) { Log.Add(m_name + ".enter"); }
			public override void Exit(SCTouch2D t) { Log.Add(m_name + ".exit"); }
			public override void Execute(SCTouch2D t) { Log.Add(m_name + ".execute"); }
			public override bool touchDown(Vector3 p) { Log.Add("down"); return true; }
			public override bool touchMove(Vector3 p)
			{
				Log.Add("move");
				if (Release) {
					// Finds the probe by searching, because touchMove gets only the point.
					t().ReleaseTouchEvent();
				}
				return true;
			}
			public override void touchOver(Vector3 p) { Log.Add("over"); }
			SCTouch2D t() { return (SCTouch2D)Object.FindObjectOfType(typeof(Probe)); }
		}

		new class Count : SCFSMBase.Command
		{
			readonly string m_name;
			readonly int m_runs;
			/// <summary>
			/// Counts executions; the command closes itself on the m_runs-th one, so with runs 2 it
			/// closes on the second Execute.
			/// </summary>
			int m_done;
			public Count(string name, int runs) { m_name = name; m_runs = runs; }
			public override void Execute(SCFSMBase target)
			{
				Log.Add(m_name);
				if (++m_done == m_runs) {
					Close();
				}
			}
		}

		Probe MakeProbe(float x)
		{
			Log.Clear();
			var go = new GameObject("probe");
			go.SetActive(false);
			go.transform.position = new Vector3(x, 0f, 0f);
			go.AddComponent<BoxCollider2D>();
			var p = go.AddComponent<Probe>();
			go.SetActive(true);
			return p;
		}

		[Fact]
		public void AcceptedTouchIsCapturedUntilReleaseAndReleaseTouchEventEndsIt()
		{
			var probe = MakeProbe(3f);
			probe.ChangToState(new Recorder("idle"));
			Run("wait 0.1");
			Log.Clear();
			Run("drag 3 0 4.5 1 0.1");
			// Execute entries come every frame and their number varies, so they are dropped. The
			// 0.1 s drag from (3, 0) to (4.5, 1) logs one down, three moves and the over at the
			// end.
			Log.RemoveAll(s => s.EndsWith(".execute"));
			Assert.Equal("down move move move over", string.Join(" ", Log));

			probe.ChangToState(new Recorder("held") { Release = true });
			Log.Clear();
			Run("drag 3 0 4.5 1 0.1");
			Log.RemoveAll(s => s.EndsWith(".execute") || s.EndsWith(".exit") || s.EndsWith(".enter"));
			Assert.Equal("down move", string.Join(" ", Log));
		}

		[Fact]
		public void StateChangeExitsThenEntersAtOnceButWaitsForTheFirstUpdateOfANewObject()
		{
			var probe = MakeProbe(0f);
			var a = new Recorder("a");
			probe.ChangToState(a);
			Assert.Empty(Log);
			Assert.Same(a, probe.getCurrentState());
			Run("wait 0.03");
			Assert.Equal("a.enter a.execute", string.Join(" ", Log));

			Log.Clear();
			var b = new Recorder("b");
			probe.ChangToState(b);
			Assert.Same(b, probe.getCurrentState());
			// Changing to null exits b without entering anything.
			probe.ChangToState(null);
			Assert.Equal("a.exit b.enter b.exit", string.Join(" ", Log));
		}

		[Fact]
		public void CommandCenterRunsOverlappingCommandsSideBySideAndDropsClosedOnes()
		{
			Log.Clear();
			var center = new SCFSMBase.CommandCenter();
			var owner = new SCFSMBase();
			center.AddCommand(new Count("a", 2));
			// Trace: update 1 runs a; b is added; update 2 runs a, which closes, then b; update 3
			// runs b, which closes; update 4 finds nothing, giving "a a b b".
			center.Update(owner);
			center.AddCommand(new Count("b", 2));
			center.Update(owner);
			center.Update(owner);
			center.Update(owner);
			Assert.Equal("a a b b", string.Join(" ", Log));
		}

		[Fact]
		public void AnimationMarkFiresOncePerPlayOrOncePerCycle()
		{
			var go = new GameObject("anim");
			go.SetActive(false);
			var animator = go.AddComponent<Animator>();
			animator.AddState("idle", 1f, true);
			animator.AddState("run", 0.5f, false, "idle");
			go.SetActive(true);
			var states = new SPAnimStateMgr(animator);
			states.RunStateAnimAdd(new[] { "idle", "run" });
			int idleMarks = 0, runMarks = 0, idleOnce = 0;
			// A once-only mark registered before a repeating one on the same state still fires once.
			states["idle"].addStateEvent(0.5f, () => idleOnce++, false);
			states["idle"].addStateEvent(0.5f, () => idleMarks++, true);
			states["run"].addStateEvent(0.5f, () => runMarks++, false);

			// Idle is a 1 s looping clip, so 3.1 s passes its 0.5 mark three times: the repeating
			// mark fires 3 times, the once-only mark once.
			Run("wait 3.1");
			Assert.Equal(3, idleMarks);
			Assert.Equal(1, idleOnce);
			// Run is a 0.5 s clip with idle named as its follow-on, so after 2 s its mark has
			// fired once and idle is running again.
			states["run"].Play();
			Run("wait 0.1");
			Assert.True(states["run"].IsRunning());
			Run("wait 2");
			Assert.Equal(1, runMarks);
			Assert.True(states["idle"].IsRunning());
		}
	}
}
