// Stand-in for Handheld (UnityEngine): device features; Vibrate prints what it was asked to do.
namespace UnityEngine
{
	public class Handheld
	{
		public static void Vibrate() { System.Console.WriteLine("[handheld] Vibrate"); }
	}
}
