/// <summary>
/// Movement states of a player: idle or walking.
/// </summary>
public enum PlayerMoveType
{
	Idle,
	Walk,
}
