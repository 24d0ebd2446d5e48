// Stand-in for Unity's engine (not Unity's code): a rectangle.
namespace UnityEngine
{
	public struct Rect
	{
		public float	x;
		public float	y;
		public float	width;
		public float	height;
		
		public Rect( float x, float y, float width, float height )
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
		
		public static bool operator ==( Rect a, Rect b )
		{
			return ( a.x == b.x && a.y == b.y && a.width == b.width && a.height == b.height );
		}
		
		public static bool operator !=( Rect a, Rect b )
		{
			return ( !( a == b ) );
		}
	}
}
