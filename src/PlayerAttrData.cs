using System;
using System.Collections.Generic;

/// <summary>
/// Who a player is and what the player wears.
/// </summary>
[Serializable]
public class PlayerAttrData
{
	public string		Name;
	public int		RoleId;
	public bool		Boy;
	public List<int>	ItemIds = new List<int>();
	
	public bool IsBoy()
	{
		return ( Boy );
	}
}
