// Stand-in for YieldInstruction (UnityEngine): base of what a coroutine can wait on.
namespace UnityEngine
{
	public class YieldInstruction
	{
	}
}
