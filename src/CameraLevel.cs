using UnityEngine;

public class CameraLevel
{
	public static readonly Vector2	Default = new Vector2( 0.3f, 1000f );
	
	private Vector2		m_Level;
	
	public CameraLevel( Vector2 level )
	{
		m_Level = level;
	}
	
	/// <summary>
	/// x is the near clip plane, y the far one.
	/// </summary>
	public Vector2 Level { get { return ( m_Level ); } }
}
