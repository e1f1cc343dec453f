/// <summary>
/// Relays mystery-shop show, list and buy replies to DynamicDataCenter. When a war message arrives,
/// it sets a flag on RoleDataCenter.
/// </summary>
public class BlackMarketeerGCHandler
{
	public static void GC_Show_BlackMarketeer(GC_Show_BlackMarketeer_Msg msg)
	{
		DynamicDataCenter.ReceiveData(EmDataType.MYSTERY_SHOP_SHOW, msg);
	}

	public static void GC_BlackMarketeer_List(GC_BlackMarketeer_List_Msg msg)
	{
		DynamicDataCenter.ReceiveData(EmDataType.MYSTERY_SHOP_LIST, msg);
	}

	public static void GC_Buy_BlackMarketeer(GC_Buy_BlackMarketeer_Msg msg)
	{
		DynamicDataCenter.ReceiveData(EmDataType.MYSTERY_SHOP_BUY, msg);
	}

	public static void GC_War_BlackMarketeer(GC_War_BlackMarketeer_Msg msg)
	{
		// The flag is only ever set to true here. A repeated message leaves it unchanged.
		if (!RoleDataCenter.isFightOverOpenBlackMarket)
		{
			RoleDataCenter.isFightOverOpenBlackMarket = true;
		}
	}
}
