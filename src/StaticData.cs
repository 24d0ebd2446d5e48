// Rows of the static data tables in Resources/StaticData, read by GlobalFunc.GetStaticDataById.
namespace StaticData
{
	public enum EItemType
	{
		None,
		Skin,
		Stockings,
		Coat,
		Pants,
		Shoes,
		Jewelry_RightFinger,
		Max,
	}
	
	public class ItemStaticData
	{
		public int		Id;
		public EItemType	Type;
		public string		ModuleName;
	}
	
	// The side tables are keyed by the item's Id.
	public class AccessoryAnimaStaticData
	{
		public int		Id;
		public string		Animation1;
	}
	
	public class HandEffectStaticData
	{
		public int		Id;
		public string		EffectName;
	}
	
	public class BuffStaticData
	{
		public int		Id;
		public string		EffectName;
	}
}
