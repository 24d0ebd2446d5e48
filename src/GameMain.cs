using UnityEngine;

/// <summary>
/// The first scene's entry: makes the UI root and the main player, and builds the player's body.
/// </summary>
public class GameMain : MonoBehaviour
{
	public PlayerAttrData	m_PlayerAttrData;
	
	private void Start()
	{
		GameObject	uiRoot = new GameObject( "UIRoot" );
		uiRoot.AddComponent<UIManager>();
		uiRoot.AddComponent<CommonUI>();
		
		GamePlayer	mainPlayer = GamePlayer.CreateMainPlayerLogic( m_PlayerAttrData );
		StartCoroutine( mainPlayer.CreatePlayerPhysic( EGameLayer.Player, true ) );
	}
}
