// Stand-in for Unity's engine (not Unity's code): which animation plays; nothing moves.
namespace UnityEngine
{
	public class Animation : Component
	{
		private string		m_strPlaying;
		
		public bool Play( string animation )
		{
			m_strPlaying = animation;
			return ( true );
		}
		
		/// <summary>
		/// Stops and rewinds, so that the next Play starts from the beginning.
		/// </summary>
		public void Stop()
		{
			m_strPlaying = null;
		}
		
		public bool IsPlaying( string name )
		{
			return ( m_strPlaying == name );
		}
	}
}
