// Stand-in for Time (UnityEngine): frame time, advanced by Engine.Step in fixed 1/30 s frames.
namespace UnityEngine
{
	public static class Time
	{
		internal static double timeD, unscaledTimeD;

		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float time { get { return (float)timeD; } }
		public static float realtimeSinceStartup { get { return (float)unscaledTimeD; } }
		public static int frameCount { get; private set; }
		/// <summary>
		/// Fixed at 1 with no setter, unlike Unity, where setting it scales deltaTime.
		/// </summary>
		public static float timeScale { get { return 1f; } }

		internal static void Advance(float dt)
		{
			frameCount++;
			unscaledDeltaTime = dt;
			deltaTime = dt;
			timeD += deltaTime;
			unscaledTimeD += dt;
		}

		internal static void Reset()
		{
			timeD = unscaledTimeD = 0;
			deltaTime = unscaledDeltaTime = 0f;
			frameCount = 0;
		}
	}
}
