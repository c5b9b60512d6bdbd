// Stand-in for Time (UnityEngine): frame time, advanced by Engine.Step in fixed 1/30 s frames.
namespace UnityEngine
{
	public static class Time
	{
		static float s_TimeScale = 1f;
		internal static double timeD, unscaledTimeD;

		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float time { get { return (float)timeD; } }
		public static float unscaledTime { get { return (float)unscaledTimeD; } }
		public static float realtimeSinceStartup { get { return (float)unscaledTimeD; } }
		public static int frameCount { get; private set; }
		public static float timeScale {
			get { return s_TimeScale; }
			set { s_TimeScale = value < 0f ? 0f : value; }
		}

		internal static void Advance(float dt)
		{
			frameCount++;
			unscaledDeltaTime = dt;
			deltaTime = dt * s_TimeScale;
			timeD += deltaTime;
			unscaledTimeD += dt;
		}

		internal static void Reset()
		{
			timeD = unscaledTimeD = 0;
			deltaTime = unscaledDeltaTime = 0f;
			frameCount = 0;
			s_TimeScale = 1f;
		}
	}
}
