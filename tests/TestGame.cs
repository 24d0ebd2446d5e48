using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior( DisableTestParallelization = true )]

public static class TestGame
{
	/// <summary>
	/// Starts the game as the example does and returns the main player once its body is built.
	/// </summary>
	public static GamePlayer Start( string strName, bool bBoy, params int[] itemIds )
	{
		GameMain	gameMain = new GameObject( "GameMain" ).AddComponent<GameMain>();
		gameMain.m_PlayerAttrData = new PlayerAttrData { Name = strName, RoleId = 7, Boy = bBoy, ItemIds = new List<int>( itemIds ) };
		for( int nFrame = 0; nFrame < 10; ++nFrame )
		{
			MonoBehaviour.RunFrame();
		}
		Assert.Same( gameMain.m_PlayerAttrData, GamePlayer.MainPlayer.PlayerAttr.AttrData );
		Assert.True( GamePlayer.MainPlayer.BodyCreated );
		return ( GamePlayer.MainPlayer );
	}
	
	public static void Run( IEnumerator itor )
	{
		while( itor.MoveNext() ) { }
	}
	
	public static T Find<T>( GamePlayer player, string strName ) where T : Component
	{
		return ( player.gameObject.GetComponentsInChildren<T>( true ).FirstOrDefault( node => node.name == strName ) );
	}
}
