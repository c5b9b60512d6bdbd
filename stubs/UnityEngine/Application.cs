// Stand-in for Application (UnityEngine): level loading through Engine's registry, platform and paths.
using System;
using System.IO;

namespace UnityEngine
{
	public class Application
	{
		static string s_DataPath;

		public static string loadedLevelName { get; internal set; } = "";
		/// A desktop player.
		public static RuntimePlatform platform { get; } = RuntimePlatform.WindowsPlayer;
		/// Settable; "<current dir>/Data" by default.
		public static string dataPath {
			get { return s_DataPath ?? Path.Combine(Directory.GetCurrentDirectory(), "Data").Replace('\\', '/'); }
			set { s_DataPath = value; }
		}

		/// Runs at once: see Engine.LoadLevel.
		public static void LoadLevel(string name) { Engine.LoadLevel(name); }

		public static void Quit() { Console.WriteLine("[app] Quit"); }
	}
}
