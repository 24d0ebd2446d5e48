/*
 * Holds the player that owns this component, set by AttachTo.
 */
using UnityEngine;

public class PlayerAni : MonoBehaviour
{
	private GamePlayer	m_OwnerPlayer;
	
	public void AttachTo( GamePlayer ownerPlayer )
	{
		m_OwnerPlayer = ownerPlayer;
	}
}
