/******************** System消息处理 ********************/
public class SystemCGMessage : CGMessage
{
    public SystemCGMessage()
    {

    }

    // 请求时间
    public static void CG_Sys_GetTime(bool needWait = true)
    {
        // ObtainWriter's result goes into msgWriter, a static field shared by every send method,
        // so each call replaces the previous writer before writing.
        msgWriter = ObtainWriter((ushort)P_CG_MessageID.GET_SYSTEM_TIME);
        // This request has no payload fields; the short 0, written last in every send here, is its
        // whole body.
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
    
    // 请求后台
    public static void CG_Sys_Backstage(int msgtype, bool needWait = true)
    {
        msgWriter = ObtainWriter((ushort)P_CG_MessageID.CLIENT_2_BACK);
        // Field order is the message layout: msgtype as an int, then the closing short; reordering
        // these writes changes what is sent.
        msgWriter.writeInt(msgtype);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
    
    // 发送退出SDK  
    public static void CG_Sys_Exit(bool needWait = true)
    {
        msgWriter = ObtainWriter((ushort)P_CG_MessageID.CLIENT_SDK_EXIT);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
    
    // 获取装备饰品
    public static void CG_Get_Equipment_Ornaments(long uid, long heroid, bool needWait = true)
    {
        msgWriter = ObtainWriter((ushort)P_CG_MessageID.GET_EQUIPMENT_ORNAMENTS);
        // Two longs in a fixed order, uid first and heroid second; swapped arguments still send
        // without error, just as a different request.
        msgWriter.writeLong(uid);
        msgWriter.writeLong(heroid);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
    
    // 发送世界频道
    public static void CG_Send_WorldOut(int msgtype, string content, bool needWait = true)
    {
        msgWriter = ObtainWriter((ushort)P_CG_MessageID.WORLD_OUTCHANNEL);
        msgWriter.writeInt(msgtype);
        // The text goes between the int type and the closing short and keeps that position.
        msgWriter.writeUTF(content);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
    
    // 使用激活码
    public static void CG_Key(bool needWait = true)
    {
        msgWriter = ObtainWriter((ushort)P_CG_MessageID.ACTIVATE_KEY);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
    
    // 需要打开的界面
    public static void CG_OpenPanle(int panleType, bool needWait = true)
    {
        msgWriter = ObtainWriter((ushort)P_CG_MessageID.CLIENT_OPEN_PANLE);
        // panleType goes out as a raw int with no range check here.
        msgWriter.writeInt(panleType);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
}
