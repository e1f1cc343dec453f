
/******************** SpecialPriceShop消息处理 ********************/
public class SpecialPriceShopGCMessage : GCMessage
{
    /// <summary>
    /// The constructor takes no arguments and sets nothing; the message table is filled in
    /// CollectObservers.
    /// </summary>
    public SpecialPriceShopGCMessage()
    {

    }

    /// <summary>
    /// Maps each server message ID, cast to ushort, to the method that decodes it; an ID without an
    /// entry here gets no handler from this class.
    /// </summary>
    protected override void CollectObservers()
    {
        Register((ushort)P_GC_MessageID.SHOW_SPECIALPRICESHOP, GC_Show_SpecialPriceShop);
        Register((ushort)P_GC_MessageID.BUY_SPECIALPRICESHOP, GC_Buy_SpecialPriceShop);
    }

    
    public void GC_Show_SpecialPriceShop(MsgReader reader)
    {
        GC_Show_SpecialPriceShop_Msg msg = new GC_Show_SpecialPriceShop_Msg();
        msg.Read(reader);
        
        // 消息错误提示
        if (MUtils.ShowGCMessageError(msg.feedback))
            return;
            
        // Reached only when ShowGCMessageError returns false; the decoded message is passed on
        // unchanged.
        SpecialPriceShopGCHandler.GC_Show_SpecialPriceShop(msg);
    }

    public void GC_Buy_SpecialPriceShop(MsgReader reader)
    {
        GC_Buy_SpecialPriceShop_Msg msg = new GC_Buy_SpecialPriceShop_Msg();
        msg.Read(reader);
        
        // 消息错误提示
        if (MUtils.ShowGCMessageError(msg.feedback))
            return;
            
        SpecialPriceShopGCHandler.GC_Buy_SpecialPriceShop(msg);
    }
}
