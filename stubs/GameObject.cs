// Stand-in for Unity's engine (not Unity's code): an object of the hierarchy and its components.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class GameObject : Object
	{
		internal List<Component>	m_Components = new List<Component>();
		private Transform	m_Transform;
		private bool		m_bActive = true;
		
		public int		layer;
		
		public GameObject( string name )
		{
			this.name = name;
			m_Transform = AddComponent<Transform>();
		}
		
		public Transform transform { get { return ( m_Transform ); } }
		
		public bool activeSelf { get { return ( m_bActive ); } }
		
		public void SetActive( bool value )
		{
			m_bActive = value;
		}
		
		/// <summary>
		/// Awake runs at once here even when the object is inactive, whereas Unity delays it until
		/// the object becomes active.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T	component = new T();
			component.m_GameObject = this;
			m_Components.Add( component );
			component.Call( "Awake" );
			return ( component );
		}
		
		public T GetComponent<T>()
		{
			return ( m_Components.OfType<T>().FirstOrDefault() );
		}
		
		public T[] GetComponentsInChildren<T>( bool includeInactive )
		{
			List<T>	found = new List<T>();
			if( includeInactive || m_bActive )
			{
				found.AddRange( m_Components.OfType<T>() );
				foreach( Transform child in m_Transform )
				{
					found.AddRange( child.gameObject.GetComponentsInChildren<T>( includeInactive ) );
				}
			}
			return ( found.ToArray() );
		}
		
		internal override void OnObjectDestroyed()
		{
			foreach( Component component in m_Components.ToArray() )
			{
				Destroy( component );
			}
			foreach( Transform child in m_Transform )
			{
				Destroy( child.gameObject );
			}
			m_Transform.SetParent( null );
		}
		
		/// <summary>
		/// Copied components get no Awake call here, unlike components made by Unity's Instantiate.
		/// </summary>
		internal override Object Clone()
		{
			GameObject	copy = new GameObject( name );
			copy.layer = layer;
			copy.m_bActive = m_bActive;
			copy.m_Transform.localPosition = m_Transform.localPosition;
			copy.m_Transform.localRotation = m_Transform.localRotation;
			copy.m_Transform.localScale = m_Transform.localScale;
			foreach( Component component in m_Components )
			{
				if( component != m_Transform )
				{
					Component	componentCopy = ( Component )component.Clone();
					componentCopy.m_GameObject = copy;
					copy.m_Components.Add( componentCopy );
				}
			}
			foreach( Transform child in m_Transform )
			{
				( ( GameObject )child.gameObject.Clone() ).transform.SetParent( copy.m_Transform );
			}
			return ( copy );
		}
	}
}
