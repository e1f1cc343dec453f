

/// <summary>
/// 充值协议
/// </summary>
public class VipGCHandler{

    public static void GC_Show_VipDailyGift(GC_Show_VipDailyGift_Msg msg)
    {
        // The show and draw replies both hand only their isDraw flag to the same ChargeDataCenter
        // update.
        ChargeDataCenter.OnDailyGiftStatusUpdate(msg.isDraw);
    }

    public static void GC_Draw_VipDailyGift(GC_Draw_VipDailyGift_Msg msg)
    {
        ChargeDataCenter.OnDailyGiftStatusUpdate(msg.isDraw);
    }
}
