// Stand-in for Screen (UnityEngine): a fixed 1024x768 screen that the host may resize.
namespace UnityEngine
{
	public static class Screen
	{
		static int s_width = 1024, s_height = 768;

		public static int width { get { return s_width; } }
		public static int height { get { return s_height; } }
		public static void SetResolution(int width, int height, bool fullscreen)
		{
			s_width = width;
			s_height = height;
		}
	}
}
