// Stand-in for Unity's engine (not Unity's code): place and parent of a GameObject.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		private Transform	m_Parent;
		private List<Transform>	m_Children = new List<Transform>();
		
		public Vector3		localPosition;
		public Quaternion	localRotation;
		public Vector3		localScale = Vector3.one;
		
		public Transform parent { get { return ( m_Parent ); } }
		
		/// <summary>
		/// Keeps the local position, rotation and scale; rotation and scale don't pass to children.
		/// </summary>
		public void SetParent( Transform parent )
		{
			if( !( m_Parent is null ) )
			{
				m_Parent.m_Children.Remove( this );
			}
			m_Parent = parent;
			if( !( parent is null ) )
			{
				parent.m_Children.Add( this );
			}
		}
		
		public Vector3 position
		{
			get { return ( ( m_Parent is null ) ? localPosition : m_Parent.position + localPosition ); }
			set { localPosition = ( m_Parent is null ) ? value : value - m_Parent.position; }
		}
		
		public Vector3 localEulerAngles
		{
			get { return ( localRotation.eulerAngles ); }
			set { localRotation.eulerAngles = value; }
		}
		
		/// <summary>
		/// The children as they are now, so that they may be moved or destroyed on the way.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return ( m_Children.ToArray().GetEnumerator() );
		}
	}
}
