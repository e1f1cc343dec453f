
/******************** Vip消息处理 ********************/
public class VipGCMessage : GCMessage
{
    public VipGCMessage()
    {

    }

    /// <summary>
    /// Binds the show and draw reply IDs to the two decode methods below.
    /// </summary>
    protected override void CollectObservers()
    {
        Register((ushort)P_GC_MessageID.GC_SHOW_VIPDAILYGIFT, GC_Show_VipDailyGift);
        Register((ushort)P_GC_MessageID.GC_DRAW_VIPDAILYGIFT, GC_Draw_VipDailyGift);
    }

    public void GC_Show_VipDailyGift(MsgReader reader)
    {
        GC_Show_VipDailyGift_Msg msg = new GC_Show_VipDailyGift_Msg();
        msg.Read(reader);
        
        // 消息错误提示
        if (MUtils.ShowGCMessageError(msg.feedback))
            return;
            
        // Forwarded only when the feedback check returns false; an error ends the call before
        // VipGCHandler is reached.
        VipGCHandler.GC_Show_VipDailyGift(msg);
    }
    
    public void GC_Draw_VipDailyGift(MsgReader reader)
    {
        GC_Draw_VipDailyGift_Msg msg = new GC_Draw_VipDailyGift_Msg();
        msg.Read(reader);
        
        // 消息错误提示
        if (MUtils.ShowGCMessageError(msg.feedback))
            return;
            
        // The draw reply follows the same read, check and forward order, and this class keeps no
        // record of it.
        VipGCHandler.GC_Draw_VipDailyGift(msg);
    }


}
