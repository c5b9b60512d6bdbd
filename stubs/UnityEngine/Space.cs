// Stand-in for Space (UnityEngine): the frame Translate and Rotate work in.
namespace UnityEngine
{
	public enum Space
	{
		World = 0,
		Self = 1
	}
}
