/*
 * On Awake, stores itself as the shared instance and builds two templates as children of its own
 * object: a PlayerTitle object that also carries a TextMesh, and a PlayerEmoji object.
 */
using UnityEngine;

/// <summary>
/// The templates that every player's title and emoji are cloned from.
/// </summary>
public class CommonUI : MonoBehaviour
{
	private static CommonUI		m_Instance;
	
	private PlayerTitle	m_PlayerTitle;
	private GameObject	m_PlayerEmoji;
	
	public static CommonUI Instance { get { return ( m_Instance ); } }
	
	public PlayerTitle PlayerTitle { get { return ( m_PlayerTitle ); } }
	
	public GameObject PlayerEmoji { get { return ( m_PlayerEmoji ); } }
	
	private void Awake()
	{
		// Each CommonUI that wakes replaces the static instance, so the last one awakened is the
		// one Instance returns.
		m_Instance = this;
		GameObject	titleObject = new GameObject( "PlayerTitle" );
		titleObject.transform.SetParent( transform );
		titleObject.AddComponent<TextMesh>();
		m_PlayerTitle = titleObject.AddComponent<PlayerTitle>();
		
		m_PlayerEmoji = new GameObject( "PlayerEmoji" );
		m_PlayerEmoji.transform.SetParent( transform );
		m_PlayerEmoji.AddComponent<PlayerEmoji>();
	}
}
