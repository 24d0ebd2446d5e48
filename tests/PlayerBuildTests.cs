/*
 * Checks how a player is assembled: first the logical player from CreatePlayerLogic or
 * TestGame.Start, then the body that CreatePlayerPhysic builds from the worn item ids. Most tests
 * start the game through TestGame.Start, which runs frames until the main player's body exists.
 * Built parts are then looked up by node name with TestGame.Find, which also searches inactive
 * children. Rebuilds are driven to their end with TestGame.Run, which steps the coroutine without
 * waiting for frames.
 */
using UnityEngine;
using StaticData;
using System.Linq;
using Xunit;

public class PlayerBuildTests
{
	[Fact]
	public void CreateMainPlayerLogicMakesTheMainPlayerWithItsParts()
	{
		GamePlayer	player = TestGame.Start( "Ann", false );
		Assert.Equal( "MainPlayer", player.name );
		Assert.True( player.IsMainRole );
		// Start passes no position, so the expected (10000, 10000, 10000) is where building the
		// main player puts it.
		Assert.Equal( new Vector3( 10000, 10000, 10000 ), player.transform.position );
		Assert.NotNull( player.GetComponent<PlayerAttr>() );
		Assert.NotNull( player.GetComponent<PlayerFitting>() );
		Assert.NotNull( player.GetComponent<PlayerBody>() );
		Assert.NotNull( player.GetComponent<PlayerAni>() );
		// The emoji is parented to RolePivot.PlayerToCamH, is put on the Player_Title layer and
		// links back to its own player.
		Assert.Same( player.RolePivot.PlayerToCamH, player.RoleEmoji.transform.parent );
		Assert.Equal( ( int )EGameLayer.Player_Title, player.RoleEmoji.gameObject.layer );
		Assert.Same( player, player.RoleEmoji.GamePlayer );
	}
	
	[Fact]
	public void CreatePlayerLogicMakesAnotherPlayerWithoutEmoji()
	{
		GamePlayer	player = GamePlayer.CreatePlayerLogic( new PlayerAttrData { Name = "Bob", Boy = true } );
		Assert.Equal( "Bob", player.name );
		Assert.False( player.IsMainRole );
		Assert.NotSame( player, GamePlayer.MainPlayer );
		// Only the main role is expected to get an emoji. For another player RoleEmoji stays null,
		// while its pivot node still hangs directly under the player's root.
		Assert.Null( player.RoleEmoji );
		Assert.Same( player.transform, player.RolePivot.PlayerToCamH.parent );
	}
	
	[Fact]
	public void CreatePlayerPhysicBuildsEveryWornFigureOnTheSkeleton()
	{
		// The ring's mesh is expected to be bound to this player's own R_Hand bone, to sit on the
		// Player layer and to play its idle clip.
		GamePlayer	player = TestGame.Start( "Ann", false, 101, 201, 301, 601 );
		SkinnedMeshRenderer	ring = TestGame.Find<SkinnedMeshRenderer>( player, "ring" );
		Assert.Same( player.transform, ring.transform.parent );
		Assert.Same( TestGame.Find<Transform>( player, "R_Hand" ), ring.bones.Single() );
		Assert.Equal( ( int )EGameLayer.Player, ring.gameObject.layer );
		Assert.True( ring.GetComponent<Animation>().IsPlaying( "ring01_idle" ) );
		Assert.Equal( "coat01", TestGame.Find<Renderer>( player, "coat" ).sharedMaterial.name );
		// With skin01 and stockings01 worn, the coat's arm and leg nodes take those items'
		// materials instead of the coat's own.
		Assert.Equal( "skin01_skin_body", TestGame.Find<Renderer>( player, "coat_arms" ).sharedMaterial.name );
		Assert.Equal( "stockings01_skin_leg", TestGame.Find<Renderer>( player, "coat_legs" ).sharedMaterial.name );
		Assert.NotNull( TestGame.Find<Renderer>( player, "legs" ) );
		Assert.Equal( "Ann", player.RoleTitle.GetComponent<TextMesh>().text );
	}
	
	[Fact]
	public void TakingOffSkinAndStockingsPutsEachClothsOwnSkinBack()
	{
		// Only item 301, the coat, is kept before the rebuild. The arm and leg nodes then fall
		// back to coat01's own skin materials, and no separate body node is built.
		GamePlayer	player = TestGame.Start( "Ann", false, 101, 201, 301 );
		player.PlayerAttr.AttrData.ItemIds.RemoveAll( nId => nId != 301 );
		TestGame.Run( player.CreatePlayerPhysic( EGameLayer.Player ) );
		Assert.Equal( "coat01_skin_body", TestGame.Find<Renderer>( player, "coat_arms" ).sharedMaterial.name );
		Assert.Equal( "coat01_skin_leg", TestGame.Find<Renderer>( player, "coat_legs" ).sharedMaterial.name );
		Assert.Null( TestGame.Find<Renderer>( player, "body" ) );
	}
	
	[Fact]
	public void APlayerWithTheMainRoleIdLeavesTheMainPlayerOnThePlayerLayer()
	{
		GamePlayer	mainPlayer = TestGame.Start( "Ann", false, 301 );
		mainPlayer.SetGamePlayerLayer( EGameLayer.Player_UI );
		// This second player has the same RoleId 7 that Start gives the main player. Building it
		// on Player_UI puts its own coat there but moves the main player's coat back to Player,
		// even though it was set to Player_UI just before.
		GamePlayer	player = GamePlayer.CreatePlayerLogic( new PlayerAttrData { Name = "Ann", RoleId = 7, ItemIds = { 301 } } );
		TestGame.Run( player.CreatePlayerPhysic( EGameLayer.Player_UI ) );
		Assert.Equal( ( int )EGameLayer.Player_UI, TestGame.Find<Renderer>( player, "coat" ).gameObject.layer );
		Assert.Equal( ( int )EGameLayer.Player, TestGame.Find<Renderer>( mainPlayer, "coat" ).gameObject.layer );
		// The main player itself keeps the layer it is built on.
		TestGame.Run( mainPlayer.CreatePlayerPhysic( EGameLayer.Player_UI ) );
		Assert.Equal( ( int )EGameLayer.Player_UI, TestGame.Find<Renderer>( mainPlayer, "coat" ).gameObject.layer );
	}
	
	[Fact]
	public void SurfaceKeepsItsFirstMaterialAndOnlyNodesWithAMesh()
	{
		// The two_skins resource is expected to give its first material, a_skin_body, and to list
		// only the node named body, which has a mesh.
		Body_Surface	surface = new Body_Surface( 1, EItemType.Skin, "two_skins" );
		surface.CreateFigure();
		Assert.Equal( "a_skin_body", surface.SurfaceBodyMaterial.name );
		Assert.Equal( new[] { "body" }, surface.SurfaceBodyNode.Select( node => node.name ) );
	}
	
	[Fact]
	public void UnknownItemsLeaveTheirSlotEmptyAndAKeptFigureSurvivesARebuild()
	{
		// Item 999 has no static data, so its slot stays empty without failing the build. The
		// rebuild is expected to keep the very same coat renderer, and only the coat's three
		// renderers exist.
		Assert.Null( GlobalFunc.GetStaticDataById<ItemStaticData>( 999 ) );
		GamePlayer	player = TestGame.Start( "Ann", false, 999, 301 );
		Renderer	coat = TestGame.Find<Renderer>( player, "coat" );
		TestGame.Run( player.CreatePlayerPhysic( EGameLayer.Player ) );
		Assert.Same( coat, TestGame.Find<Renderer>( player, "coat" ) );
		Assert.Equal( new[] { "coat", "coat_arms", "coat_legs" }, player.gameObject.GetComponentsInChildren<Renderer>( true ).Select( node => node.name ) );
	}
}
