/*
 * Checks the effects hung on a built player: named effects from AppendEffect and RemoveEffect, the
 * hand trail, the buffs of worn items and the replay of accessory animations. Effect nodes are
 * found by name among the player's children, and destroyed ones are checked with == null.
 */
using UnityEngine;
using Xunit;

public class PlayerEffectTests
{
	[Fact]
	public void AppendEffectHangsItsNodesOnTheirBonesAndRemoveEffectDestroysThem()
	{
		GamePlayer	player = TestGame.Start( "Ann", false );
		// The layer is set before appending, so the new effect nodes are expected to take
		// Player_UI. ring_trail sits on R_Hand with its offset and rotation, while ring_glow hangs
		// at the player's root at zero.
		player.SetGamePlayerLayer( EGameLayer.Player_UI );
		TestGame.Run( player.AppendEffect( "fx", "hands_effect02" ) );
		Transform	trail = TestGame.Find<Transform>( player, "ring_trail" );
		Transform	glow = TestGame.Find<Transform>( player, "ring_glow" );
		Assert.Same( TestGame.Find<Transform>( player, "R_Hand" ), trail.parent );
		Assert.Equal( new Vector3( 0, 0.1f, 0 ), trail.localPosition );
		Assert.Equal( new Vector3( 0, 90, 0 ), trail.localEulerAngles );
		Assert.Equal( ( int )EGameLayer.Player_UI, trail.gameObject.layer );
		Assert.Same( player.transform, glow.parent );
		Assert.Equal( Vector3.zero, glow.localPosition );
		
		// Removing an unknown name is expected to do nothing; removing fx destroys both of its
		// nodes.
		player.RemoveEffect( "none" );
		player.RemoveEffect( "fx" );
		Assert.True( trail == null );
		Assert.True( glow == null );
	}
	
	[Fact]
	public void TrailEffectShowsHidesAndGoesAndTakesTheRingsHandEffect()
	{
		GamePlayer	player = TestGame.Start( "Ann", false );
		TestGame.Run( player.AddTrailEffect() );
		GameObject	trail = TestGame.Find<Transform>( player, "trail_r" ).gameObject;
		player.ShowEffectTrail( false );
		Assert.False( trail.activeSelf );
		player.ShowEffectTrail( true );
		Assert.True( trail.activeSelf );
		player.RmvTrailEffect();
		Assert.True( trail == null );
		// Showing the trail after it has been removed must not throw.
		player.ShowEffectTrail( true );
		
		// With item 601 worn, AddTrailEffect is expected to hang ring_trail instead of the plain
		// trail_r.
		GamePlayer	ringPlayer = TestGame.Start( "Bob", true, 601 );
		TestGame.Run( ringPlayer.AddTrailEffect() );
		Assert.NotNull( TestGame.Find<Transform>( ringPlayer, "ring_trail" ) );
		Assert.Null( TestGame.Find<Transform>( ringPlayer, "trail_r" ) );
	}
	
	[Fact]
	public void EnableBuffsInstallsAndRemovesTheBuffOfEachWornItem()
	{
		GamePlayer	player = TestGame.Start( "Ann", false, 301 );
		player.EnableBuffs( true );
		// The aura is looked for after one frame, while disabling the buffs is expected to remove
		// it without waiting for a frame.
		MonoBehaviour.RunFrame();
		Assert.Same( player.transform, TestGame.Find<Transform>( player, "aura" ).parent );
		player.EnableBuffs( false );
		Assert.Null( TestGame.Find<Transform>( player, "aura" ) );
	}
	
	[Fact]
	public void ReplayAllAccessoryAnisPlaysTheIdleAgainAfterAStop()
	{
		GamePlayer	player = TestGame.Start( "Ann", false, 601 );
		Animation	animation = TestGame.Find<Animation>( player, "ring" );
		animation.Stop();
		player.ReplayAllAccessoryAnis();
		Assert.True( animation.IsPlaying( "ring01_idle" ) );
	}
}
