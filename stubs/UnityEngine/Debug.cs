// Stand-in for Debug (UnityEngine): logs one line to stdout; warnings and errors are prefixed.
using System;

namespace UnityEngine
{
	public class Debug
	{
		public static bool isDebugBuild { get { return true; } }

		static string Text(object message) { return message == null ? "Null" : message.ToString(); }

		public static void Log(object message) { Console.WriteLine(Text(message)); }
		public static void LogWarning(object message) { Console.WriteLine("[warning] " + Text(message)); }
		public static void LogError(object message) { Console.WriteLine("[error] " + Text(message)); }
		public static void LogException(Exception e) { Console.WriteLine("[error] " + e); }
	}
}
