
/******************** Turntable消息处理 ********************/
public class TurntableGCMessage : GCMessage
{
    public TurntableGCMessage()
    {

    }

    /// <summary>
    /// Two IDs, each mapped to the decode method for the show reply or the play reply.
    /// </summary>
    protected override void CollectObservers()
    {
        Register((ushort)P_GC_MessageID.GC_SHOW_TURNTABLE, GC_Show_TurnTable);
        Register((ushort)P_GC_MessageID.GC_PLAY_TURNTABLE, GC_Play_TurnTable);
    }
    
    // 幸运大转盘
    public void GC_Show_TurnTable(MsgReader reader)
    {
        GC_Show_TurnTable_Msg msg = new GC_Show_TurnTable_Msg();
        // Read comes before the feedback check, which decides whether the message goes any
        // further.
        msg.Read(reader);
        
        // 消息错误提示
        if (MUtils.ShowGCMessageError(msg.feedback))
            return;
            
        TurntableGCHandler.GC_Show_TurnTable(msg);
    }
    
    // 幸运大转盘玩法
    public void GC_Play_TurnTable(MsgReader reader)
    {
        GC_Play_TurnTable_Msg msg = new GC_Play_TurnTable_Msg();
        msg.Read(reader);
        
        // 消息错误提示
        if (MUtils.ShowGCMessageError(msg.feedback))
            return;
            
        // The play reply reaches TurntableGCHandler only when ShowGCMessageError returns false.
        TurntableGCHandler.GC_Play_TurnTable(msg);
    }

}
