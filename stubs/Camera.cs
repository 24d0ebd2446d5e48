// Stand-in for Unity's engine (not Unity's code): a camera's settings; it renders nothing.
namespace UnityEngine
{
	public class Camera : Component
	{
		public CameraClearFlags	clearFlags = CameraClearFlags.Skybox;
		public float		depth;
		public int		cullingMask = -1;
		public float		fieldOfView = 60f;
		public float		nearClipPlane = 0.3f;
		public float		farClipPlane = 1000f;
		public float		orthographicSize = 5f;
		public Rect		rect = new Rect( 0, 0, 1, 1 );
		
		/// <summary>
		/// Screen pixels of a world point, as an orthographic camera that is not rotated sees it.
		/// </summary>
		public Vector3 WorldToScreenPoint( Vector3 position )
		{
			Vector3	local = position - transform.position;
			float	fHalfWidth = orthographicSize * Screen.width / Screen.height;
			return ( new Vector3( ( local.x / fHalfWidth + 1 ) * 0.5f * Screen.width,
			                      ( local.y / orthographicSize + 1 ) * 0.5f * Screen.height,
			                      local.z ) );
		}
	}
}
