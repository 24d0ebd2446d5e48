/*
 * Checks what a player offers to the UI: face and role cameras, layer moves, the title, click
 * handling and destruction. The cameras are parented to the player and change how its renderers
 * draw until they are destroyed. SetGamePlayerLayer moves renderers between the player layers. The
 * title, the collider and DestoryGamePlayer are checked for making things once and for removing
 * what they made.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System;
using System.IO;
using Xunit;

public class PlayerUITests
{
	[Fact]
	public void UIFaceCameraFramesTheFaceUntilDestroyed()
	{
		// The screen is 1000 by 500, so the expected viewport follows from the pixel corners
		// (200,400) and (600,100). That gives x 200/1000 = 0.2, y 100/500 = 0.2, width 400/1000 =
		// 0.4 and height 300/500 = 0.6.
		Screen.width = 1000;
		Screen.height = 500;
		GamePlayer	player = TestGame.Start( "Bob", true, 301 );
		// The UI camera, orthographic size 1 at the origin, sees these at (200,400) and (600,100).
		Camera	camera = player.CreateUIFaceCamera( new Vector3( -1.2f, 0.6f, 0 ), new Vector3( 0.4f, -0.6f, 0 ), null );
		Assert.Same( player.transform, camera.transform.parent );
		// The camera is expected 1.66 above the player and to cull every layer but 13.
		Assert.Equal( 1.66f, camera.transform.localPosition.y );
		Assert.Equal( 1 << 13, camera.cullingMask );
		Assert.Equal( 0.2f, camera.rect.x, 3 );
		Assert.Equal( 0.2f, camera.rect.y, 3 );
		Assert.Equal( 0.4f, camera.rect.width, 3 );
		Assert.Equal( 0.6f, camera.rect.height, 3 );
		Assert.Equal( CameraLevel.Default.x, camera.nearClipPlane );
		Assert.Equal( CameraLevel.Default.y, camera.farClipPlane );
		Renderer	coat = TestGame.Find<Renderer>( player, "coat" );
		// While the face camera exists, the coat's light probes are off. A second create call is
		// expected to return the same camera instead of making another.
		Assert.False( coat.useLightProbes );
		Assert.Same( camera, player.CreateUIFaceCamera( Vector3.zero, Vector3.zero, null ) );
		
		player.DestroyUIFaceCamera();
		Assert.True( camera == null );
		Assert.True( coat.useLightProbes );
		// A CameraLevel passed in replaces the default clip planes; with (1, 50), the far plane is
		// 50.
		camera = player.CreateUIFaceCamera( Vector3.zero, Vector3.one, UIManager.GetUICamera(), new CameraLevel( new Vector2( 1, 50 ) ) );
		Assert.Equal( 50, camera.farClipPlane );
	}
	
	[Fact]
	public void UIRoleCameraShowsThePlayerOnItsOwnLayerUntilDestroyed()
	{
		GamePlayer	player = TestGame.Start( "Ann", false, 301 );
		Camera	camera = player.CreateUIRoleCamera( Vector3.zero, Vector3.one, null );
		Renderer	coat = TestGame.Find<Renderer>( player, "coat" );
		// Creating the role camera moves the coat onto Player_UI. The camera is expected to draw
		// just after the UI camera, to see only that layer and to sit 1.83 up and 7.3 out.
		Assert.Equal( ( int )EGameLayer.Player_UI, coat.gameObject.layer );
		Assert.Equal( UIManager.GetUICamera().depth + 1, camera.depth );
		Assert.Equal( 1 << ( int )EGameLayer.Player_UI, camera.cullingMask );
		Assert.Equal( new Vector3( 0, 1.83f, 7.3f ), camera.transform.localPosition );
		// The rotation is zeroed first, so the reset is seen to set the fixed angles (172.5, 0,
		// 180).
		camera.transform.localEulerAngles = Vector3.zero;
		player.ResetUIRoleCameraRotation();
		Assert.Equal( new Vector3( 172.5f, 0, 180 ), camera.transform.localEulerAngles );
		
		player.DestroyUIRoleCamera();
		Assert.True( camera == null );
		// Destroying the role camera puts the coat back on Player and turns its light probes on
		// again.
		Assert.Equal( ( int )EGameLayer.Player, coat.gameObject.layer );
		Assert.True( coat.useLightProbes );
	}
	
	[Fact]
	public void SetGamePlayerLayerMovesOnlyTheObjectsOfTheOtherLayer()
	{
		GamePlayer	player = TestGame.Start( "Ann", false, 301 );
		GameObject	coat = TestGame.Find<Transform>( player, "coat" ).gameObject;
		player.SetGamePlayerLayer( EGameLayer.Player_UI );
		Assert.Equal( ( int )EGameLayer.Player_UI, coat.layer );
		// Only the player-layer objects move: the title stays on Player_Title and the root stays
		// on Default.
		Assert.Equal( ( int )EGameLayer.Player_Title, player.RoleTitle.gameObject.layer );
		Assert.Equal( ( int )EGameLayer.Default, player.gameObject.layer );
		player.SetGamePlayerLayer( EGameLayer.Player );
		Assert.Equal( ( int )EGameLayer.Player, coat.layer );
		
		// Console.Error is captured around a call with ScenePlayer. That call is expected to log
		// the name, set only the root's layer and leave the coat on Player.
		TextWriter	errorWriter = Console.Error;
		StringWriter	error = new StringWriter();
		Console.SetError( error );
		player.SetGamePlayerLayer( EGameLayer.ScenePlayer );
		Console.SetError( errorWriter );
		Assert.Contains( "ScenePlayer", error.ToString() );
		Assert.Equal( ( int )EGameLayer.ScenePlayer, player.gameObject.layer );
		Assert.Equal( ( int )EGameLayer.Player, coat.layer );
	}
	
	[Fact]
	public void TitleIsCreatedOnceRefreshedAndDestroyed()
	{
		GamePlayer	player = TestGame.Start( "Ann", false );
		PlayerTitle	title = player.RoleTitle;
		Assert.Same( player.RolePivot.PlayerToCamH, title.transform.parent );
		player.PlayerAttr.AttrData.Name = "Anna";
		// After the rename, CreateTitle is expected to refresh the existing title rather than make
		// a new one.
		player.CreateTitle();
		Assert.Same( title, player.RoleTitle );
		Assert.Equal( "Anna", title.GetComponent<TextMesh>().text );
		
		player.DestroyPlayerTitle();
		Assert.Null( player.RoleTitle );
		Assert.True( title == null );
	}
	
	[Fact]
	public void ClickHandsOverThePlayerUntilTheColliderIsDestroyed()
	{
		GamePlayer	player = TestGame.Start( "Ann", false );
		PlayerAttrData	clicked = null;
		player.CreateCollider( attrData => clicked = attrData );
		// The collider is a trigger and puts the root on ScenePlayer. A click hands the player's
		// own attribute data to the callback.
		Assert.True( player.GetComponent<CapsuleCollider>().isTrigger );
		Assert.Equal( ( int )EGameLayer.ScenePlayer, player.gameObject.layer );
		player.OnPointerClick( new PointerEventData() );
		Assert.Same( player.PlayerAttr.AttrData, clicked );
		
		clicked = null;
		// Once the collider is destroyed, clicks reach no callback and the root returns to
		// Default.
		player.DestroyCollider();
		player.OnPointerClick( new PointerEventData() );
		Assert.Null( clicked );
		Assert.Null( player.GetComponent<CapsuleCollider>() );
		Assert.Equal( ( int )EGameLayer.Default, player.gameObject.layer );
	}
	
	[Fact]
	public void DestoryGamePlayerDestroysThePlayerItsChildrenAndItsRoleCamera()
	{
		GamePlayer	player = TestGame.Start( "Ann", false, 301 );
		// The role camera is made first, so destroying the player is seen to remove it along with
		// the player and the coat.
		Camera	camera = player.CreateUIRoleCamera( Vector3.zero, Vector3.one, null );
		Transform	coat = TestGame.Find<Transform>( player, "coat" );
		GamePlayer.DestoryGamePlayer( player );
		Assert.True( player == null );
		Assert.True( coat == null );
		Assert.True( camera == null );
	}
}
