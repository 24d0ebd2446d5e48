/*
 * Links a player component to its owner and attribute data.
 */
using UnityEngine;

public class PlayerAttr : MonoBehaviour
{
	public GamePlayer OwnerPlayer { get; set; }
	
	public PlayerAttrData AttrData { get; set; }
}
