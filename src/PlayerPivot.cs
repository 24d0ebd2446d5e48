using UnityEngine;

public class PlayerPivot : MonoBehaviour
{
	private Transform	m_PlayerToCamH;
	
	/// <summary>
	/// The point that the title and the emoji hang on.
	/// </summary>
	public Transform PlayerToCamH { get { return ( m_PlayerToCamH ); } }
	
	private void Awake()
	{
		m_PlayerToCamH = new GameObject( "PlayerToCamH" ).transform;
		m_PlayerToCamH.SetParent( transform );
	}
}
