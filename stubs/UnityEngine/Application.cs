// Stand-in for Application (UnityEngine): level loading through Engine's registry, platform and paths.
using System;
using System.IO;

namespace UnityEngine
{
	public class Application
	{
		static string s_DataPath;

		public static string loadedLevelName { get; internal set; } = "";
		public static int loadedLevel { get; internal set; } = -1;
		public static int levelCount { get { return Engine.LevelCount; } }
		public static bool isPlaying { get { return true; } }
		public static bool runInBackground { get; set; }
		/// Settable for tests; a desktop player by default.
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.WindowsPlayer;
		/// Settable; "<current dir>/Data" by default.
		public static string dataPath {
			get { return s_DataPath ?? Path.Combine(Directory.GetCurrentDirectory(), "Data").Replace('\\', '/'); }
			set { s_DataPath = value; }
		}

		/// Runs at once: see Engine.LoadLevel.
		public static void LoadLevel(string name) { Engine.LoadLevel(name); }
		public static void LoadLevel(int index) { Engine.LoadLevel(index); }

		public static void Quit() { Console.WriteLine("[app] Quit"); }
		public static void OpenURL(string url) { Console.WriteLine("[app] OpenURL " + url); }
	}
}
