// Stand-in for Unity's engine (not Unity's code): the screen's size in pixels, which a host may set.
namespace UnityEngine
{
	public static class Screen
	{
		public static int	width = 1280;
		public static int	height = 720;
	}
}
