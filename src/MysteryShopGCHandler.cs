/// <summary>
/// 神秘商店
/// </summary>
public class MysteryShopGCHandler
{
    public MysteryShopGCHandler()
    {
    }

    /// <summary>
    /// 显示神秘商店
    /// </summary>
    public static void GC_Show_MysteryShop(GC_Show_MysteryShop_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.MYSTERY_SHOP_SHOW, new object[] { msg });
        // Only the show reply feeds the red point. It passes the free refresh count and free
        // cooldown so the free-open state is recalculated.
        RedPointManager.GetInstance().MysteryShopFreeOpen(msg.freeRefreshTimes,msg.freecdTime);
    }

    /// <summary>
    /// 神秘商店列表
    /// </summary>
    public static void GC_MysteryShop_List(GC_MysteryShop_List_Msg msg)
    {
        // The list and buy replies only raise their events with the message.
        DynamicDataCenter.ReceiveData(EmDataType.MYSTERY_SHOP_LIST, new object[] { msg });
    }

    /// <summary>
    /// 购买商品
    /// </summary>
    public static void GC_Buy_MysteryShop(GC_Buy_MysteryShop_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.MYSTERY_SHOP_BUY, new object[] { msg });
    }
}
