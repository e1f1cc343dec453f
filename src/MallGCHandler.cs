/// <summary>
/// 商城抽奖
/// </summary>
public class MallGCHandler
{

    public MallGCHandler()
    {
    }

    /// <summary>
    /// 所有物品列表
    /// </summary>
    public static void GC_Show_Mall_List(GC_Show_Mall_List_Msg msg)
    {
        // Both mall replies are handled entirely inside ShopDataCenter.
        ShopDataCenter.ShowMallList(msg);
    }

    /// <summary>
    /// 购买结果
    /// </summary>
    public static void GC_Buy_Mall(GC_Buy_Mall_Msg msg)
    {
        ShopDataCenter.BuyMall(msg);
    }
}
