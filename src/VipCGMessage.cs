/******************** Vip消息处理 ********************/
public class VipCGMessage : CGMessage
{
    public VipCGMessage()
    {

    }
    
    public static void CG_Show_VipDailyGift(bool needWait = true)
    {
        // Neither Vip request carries fields: each stores a new writer in the shared static
        // msgWriter, writes the closing short 0 and sends with needWait.
        msgWriter = ObtainWriter((ushort)P_CG_MessageID.SHOW_VIPDAILYGIFT);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
    
    public static void CG_Draw_VipDailyGift(bool needWait = true)
    {
        msgWriter = ObtainWriter((ushort)P_CG_MessageID.DRAW_VIPDAILYGIFT);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }


}
