// The start: does the engine's part for the app. It registers one scene builder per level, loads the home
// level, then runs frames while it reads commands from standard input, one a line.
using System;

namespace AntHost
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			var loop = new CommandLoop(Console.Out);
			loop.Boot();
			loop.Run(Console.In);
			return 0;
		}
	}
}
