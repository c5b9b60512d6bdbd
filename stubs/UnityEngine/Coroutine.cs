// Stand-in for Coroutine (UnityEngine): a running routine; yielding it waits until it ends.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_Owner;
		internal IEnumerator m_Routine;
		/// Nested routines yielded as IEnumerator; the top one runs.
		internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
		internal object m_Wait;
		internal double m_ResumeAt;
		internal int m_LastFrame;
		internal bool m_Done;

		internal Coroutine() { }
	}
}
