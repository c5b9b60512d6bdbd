// Stand-in for MonoBehaviour (UnityEngine): base of scripts; coroutines run in Engine's frame loop.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		/// Start has been sent.
		internal bool m_Started;

		/// Runs the routine at once up to its first yield; it stops when this object is deactivated or destroyed.
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public void StopCoroutine(IEnumerator routine) { Engine.StopCoroutines(this, routine); }

		public static void print(object message) { Debug.Log(message); }
	}
}
