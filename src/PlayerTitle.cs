/*
 * Shows the owning player's name in this object's TextMesh; OwnPlayer must be set first.
 */
using UnityEngine;

public class PlayerTitle : MonoBehaviour
{
	public GamePlayer OwnPlayer { get; set; }
	
	public void SetPlayerTitle()
	{
		GetComponent<TextMesh>().text = OwnPlayer.PlayerAttr.AttrData.Name;
	}
}
