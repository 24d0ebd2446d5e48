using UnityEngine;

public class PlayerFitting : MonoBehaviour
{
	private GamePlayer	m_OwnerPlayer;
	
	public void AttachTo( GamePlayer ownerPlayer )
	{
		m_OwnerPlayer = ownerPlayer;
	}
	
	/// <summary>
	/// The worn item of this type, or null; an id that no table holds is passed over.
	/// </summary>
	public StaticData.ItemStaticData GetCloth( StaticData.EItemType eItemType )
	{
		foreach( int nItemId in m_OwnerPlayer.PlayerAttr.AttrData.ItemIds )
		{
			StaticData.ItemStaticData	itemInfo = GlobalFunc.GetStaticDataById<StaticData.ItemStaticData>( nItemId );
			if( itemInfo != null && itemInfo.Type == eItemType )
			{
				return ( itemInfo );
			}
		}
		
		return ( null );
	}
}
