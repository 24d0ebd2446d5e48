// Stand-in for Unity's engine (not Unity's code): the base of every engine object.
namespace UnityEngine
{
	public class Object
	{
		private bool	m_bDestroyed = false;
		
		public virtual string name { get; set; }
		
		/// <summary>
		/// Destroys at once, not at the frame's end.
		/// </summary>
		public static void Destroy( Object obj )
		{
			if( !( obj is null ) && !obj.m_bDestroyed )
			{
				obj.m_bDestroyed = true;
				obj.OnObjectDestroyed();
			}
		}
		
		/// <summary>
		/// The stand-in loads no scenes, so every object already lives on.
		/// </summary>
		public static void DontDestroyOnLoad( Object obj )
		{
		}
		
		public static T Instantiate<T>( T original ) where T : Object
		{
			T	copy = ( T )original.Clone();
			copy.name = original.name + "(Clone)";
			return ( copy );
		}
		
		internal virtual void OnObjectDestroyed()
		{
		}
		
		internal virtual Object Clone()
		{
			return ( ( Object )MemberwiseClone() );
		}
		
		// As in Unity, a destroyed object equals null.
		public static bool operator ==( Object a, Object b )
		{
			return ( ReferenceEquals( a, b ) || ( ( a is null || a.m_bDestroyed ) && ( b is null || b.m_bDestroyed ) ) );
		}
		
		public static bool operator !=( Object a, Object b )
		{
			return ( !( a == b ) );
		}
	}
}
