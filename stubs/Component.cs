// Stand-in for Unity's engine (not Unity's code): a part attached to a GameObject.
using System.Reflection;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject	m_GameObject;
		
		public GameObject gameObject { get { return ( m_GameObject ); } }
		
		public Transform transform { get { return ( m_GameObject.transform ); } }
		
		public override string name { get { return ( m_GameObject.name ); } set { m_GameObject.name = value; } }
		
		public T GetComponent<T>()
		{
			return ( m_GameObject.GetComponent<T>() );
		}
		
		// Calls one of the engine's messages (Awake, Start, OnDestroy) when the component has it.
		internal void Call( string strMessage )
		{
			MethodInfo	method = GetType().GetMethod( strMessage, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic );
			if( method != null )
			{
				method.Invoke( this, null );
			}
		}
		
		internal override void OnObjectDestroyed()
		{
			m_GameObject.m_Components.Remove( this );
			Call( "OnDestroy" );
		}
	}
}
