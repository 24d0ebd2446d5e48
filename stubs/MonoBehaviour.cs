// Stand-in for Unity's engine (not Unity's code): a script component, and the engine's frame loop.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class MonoBehaviour : Component
	{
		private static List<MonoBehaviour>	m_Starting = new List<MonoBehaviour>();
		private static List<IEnumerator>	m_Coroutines = new List<IEnumerator>();
		
		public MonoBehaviour()
		{
			m_Starting.Add( this );
		}
		
		/// <summary>
		/// The first step runs at once, then one step a frame.
		/// </summary>
		public void StartCoroutine( IEnumerator routine )
		{
			if( routine.MoveNext() )
			{
				m_Coroutines.Add( routine );
			}
		}
		
		/// <summary>
		/// One frame of the engine: Start of each new behaviour, then a step of each coroutine.
		/// </summary>
		public static void RunFrame()
		{
			MonoBehaviour[]	starting = m_Starting.ToArray();
			m_Starting.Clear();
			foreach( MonoBehaviour behaviour in starting )
			{
				if( behaviour != null )
				{
					behaviour.Call( "Start" );
				}
			}
			foreach( IEnumerator routine in m_Coroutines.ToArray() )
			{
				if( !routine.MoveNext() )
				{
					m_Coroutines.Remove( routine );
				}
			}
		}
	}
}
