using UnityEngine;
using System;

/// <summary>
/// Does Unity's part of the start: puts GameMain in the scene, fills its inspector field from the
/// command line, runs frames until the body is built and prints the main player's hierarchy.
/// </summary>
public static class Program
{
	public static int Main( string[] args )
	{
		if( args.Length < 2 )
		{
			Console.Error.WriteLine( "usage: <name> <boy|girl> <item id>..." );
			return ( 2 );
		}
		
		GameMain	gameMain = new GameObject( "GameMain" ).AddComponent<GameMain>();
		gameMain.m_PlayerAttrData = new PlayerAttrData();
		gameMain.m_PlayerAttrData.Name = args[0];
		gameMain.m_PlayerAttrData.Boy = ( args[1] == "boy" );
		for( int i = 2; i < args.Length; ++i )
		{
			gameMain.m_PlayerAttrData.ItemIds.Add( int.Parse( args[i] ) );
		}
		
		for( int nFrame = 0; GamePlayer.MainPlayer == null || !GamePlayer.MainPlayer.BodyCreated; ++nFrame )
		{
			if( nFrame == 100 )
			{
				Console.Error.WriteLine( "the body was not built" );
				return ( 1 );
			}
			MonoBehaviour.RunFrame();
		}
		
		PrintNode( GamePlayer.MainPlayer.transform, string.Empty );
		return ( 0 );
	}
	
	private static void PrintNode( Transform node, string strIndent )
	{
		Renderer	renderer = node.GetComponent<Renderer>();
		string	strMaterial = ( renderer != null && renderer.sharedMaterial != null ) ? renderer.sharedMaterial.name : "-";
		Console.WriteLine( strIndent + node.name + "  layer " + ( EGameLayer )node.gameObject.layer
			+ "  active " + node.gameObject.activeSelf + "  material " + strMaterial );
		foreach( Transform child in node )
		{
			PrintNode( child, strIndent + "  " );
		}
	}
}
