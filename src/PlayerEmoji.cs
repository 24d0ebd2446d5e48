/*
 * Remembers which player this emoji belongs to.
 */
using UnityEngine;

public class PlayerEmoji : MonoBehaviour
{
	public GamePlayer GamePlayer { get; set; }
}
