

/// <summary>
/// Handles the special-price shop list and purchase replies, pushing them to DynamicDataCenter and
/// keeping the shop's refresh countdown red point up to date.
/// </summary>
public class SpecialPriceShopGCHandler
{
    public const int NormalSpecialShop = 1;
    public const int ClubSpecialShop = 2;

    public static void GC_Show_SpecialPriceShop(GC_Show_SpecialPriceShop_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.PRICE_SHOP_SHOW, new object[] { msg });
        //小红点 更新倒计时
        RedPointManager.GetInstance().PriceShopUpdate(msg.reFreshcdTime);
    }

    public static void GC_Buy_SpecialPriceShop(GC_Buy_SpecialPriceShop_Msg msg)
    {
        // ShowGCMessageError returning true means the feedback was an error. In that case the buy
        // result is not pushed, and the shop list for msg.shopType is requested again so the
        // client shows current data.
        if (!MUtils.ShowGCMessageError(msg.feedback))
        {
            DynamicDataCenter.ReceiveData(EmDataType.PRICE_SHOP_BUY, new object[] { msg });
        }
        else
        {
            SpecialPriceShopCGMessage.CG_Show_SpecialPriceShop (msg.shopType, true);
        }
    }
}
