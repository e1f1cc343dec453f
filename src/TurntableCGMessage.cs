/******************** Turntable消息处理 ********************/
public class TurntableCGMessage : CGMessage
{
    public TurntableCGMessage()
    {

    }
        
    // 幸运大转盘
    public static void CG_Show_TurnTable(bool needWait = true)
    {
        // Stores the writer in the shared static msgWriter, writes only the closing short and
        // sends.
        msgWriter = ObtainWriter((ushort)P_CG_MessageID.SHOW_TURNTABLE);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
    
    // 幸运大转盘玩法
    public static void CG_Play_TurnTable(int playCount, bool needWait = true)
    {
        msgWriter = ObtainWriter((ushort)P_CG_MessageID.PLAY_TURNTABLE);
        // playCount goes out as a raw int; zero or negative counts are not rejected here.
        msgWriter.writeInt(playCount);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }



}
