// What `show` prints of an object: its animator's state and the class of its touch framework state.
using System.Reflection;
using UnityEngine;

namespace AntHost
{
	public static class Inspect
	{
		public static string AnimatorState(Animator anim)
		{
			var info = anim.GetCurrentAnimatorStateInfo(0);
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}@{1:0.##}",
				anim.CurrentStateName(0) ?? "-", info.normalizedTime);
		}

		// The current state of an SCTouch2D (getCurrentState) or SCTouchObject (MainFSM) on the object, by class name.
		public static string CurrentState(GameObject go)
		{
			foreach (var c in go.GetComponents<MonoBehaviour>()) {
				object state = null;
				var t2d = c as SCTouch2D;
				if (t2d != null) {
					state = t2d.getCurrentState();
				} else if (c is SCTouchObject) {
					var fsm = typeof(SCTouchObject).GetProperty("MainFSM", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(c);
					state = fsm.GetType().GetMethod("CurrentState").Invoke(fsm, null);
				} else {
					continue;
				}
				return c.GetType().Name + ":" + (state == null ? "none" : state.GetType().Name);
			}
			return null;
		}
	}
}
