
/******************** TeamServer消息处理 ********************/
public class TeamServerGCMessage : GCMessage
{
    public TeamServerGCMessage()
    {

    }

    /// <summary>
    /// Registers nine IDs; CHECK_FIGHT_RESULT and GC_FIGHT_RESULT lead to separate methods,
    /// GC_Check_Fight and GC_Fight_Result, so a fight check and a fight result never share a
    /// handler.
    /// </summary>
    protected override void CollectObservers()
    {
        Register((ushort)P_GC_MessageID.GC_SHOW_OPEN_LEVEL, GC_Show_Open_Level);
        Register((ushort)P_GC_MessageID.GC_SHOW_TEAMSERVER, GC_Show_Team_Data);
        Register((ushort)P_GC_MessageID.GC_INTO_TEAMMATCH, GC_Match_Team);
        Register((ushort)P_GC_MessageID.GC_PREPARE_TEAMMATCH, GC_Prepare_Team);
        Register((ushort)P_GC_MessageID.GC_BAN_ON_MATCH, GC_Set_Ban_On_Match);
        Register((ushort)P_GC_MessageID.GC_INVITE_TEAM, GC_Invite_Team);
        Register((ushort)P_GC_MessageID.GC_QUICK_JOIN_TEAM, GC_Quick_Join_Team);
        Register((ushort)P_GC_MessageID.CHECK_FIGHT_RESULT, GC_Check_Fight);
        Register((ushort)P_GC_MessageID.GC_FIGHT_RESULT, GC_Fight_Result);
    }



    // 查看开服活动
    public void GC_Show_Open_Level(MsgReader reader)
    {
        GC_Show_Open_Level_Msg msg = new GC_Show_Open_Level_Msg();
        // Read must come before the feedback test, because feedback belongs to the message that
        // Read has just filled.
        msg.Read(reader);
        
        // 消息错误提示
        if (MUtils.ShowGCMessageError(msg.feedback))
            return;
            
        // Only a passing check reaches TeamServerGCHandler; on error the method returns and the
        // handler is skipped.
        TeamServerGCHandler.GC_Show_Open_Level(msg);
    }
    
    // 显示组队长老汇
    public void GC_Show_Team_Data(MsgReader reader)
    {
        GC_Show_Team_Data_Msg msg = new GC_Show_Team_Data_Msg();
        msg.Read(reader);
        
        // 消息错误提示
        if (MUtils.ShowGCMessageError(msg.feedback))
            return;
            
        TeamServerGCHandler.GC_Show_Team_Data(msg);
    }
    
    // 返回匹配
    public void GC_Match_Team(MsgReader reader)
    {
        GC_Match_Team_Msg msg = new GC_Match_Team_Msg();
        msg.Read(reader);
        
        // 消息错误提示
        if (MUtils.ShowGCMessageError(msg.feedback))
            return;
            
        // This class has no fields, so any effect of the match reply happens in the handler it is
        // forwarded to.
        TeamServerGCHandler.GC_Match_Team(msg);
    }
    
    // 准备战斗
    public void GC_Prepare_Team(MsgReader reader)
    {
        GC_Prepare_Team_Msg msg = new GC_Prepare_Team_Msg();
        msg.Read(reader);
        
        // 消息错误提示
        if (MUtils.ShowGCMessageError(msg.feedback))
            return;
            
        // The readiness reply is decoded into its own message type, separate from the list-bearing
        // request built on the send side.
        TeamServerGCHandler.GC_Prepare_Team(msg);
    }
    
    // 禁止匹配
    public void GC_Set_Ban_On_Match(MsgReader reader)
    {
        GC_Set_Ban_On_Match_Msg msg = new GC_Set_Ban_On_Match_Msg();
        msg.Read(reader);
        
        // 消息错误提示
        if (MUtils.ShowGCMessageError(msg.feedback))
            return;
            
        // An error in the ban reply stops here, before the handler runs.
        TeamServerGCHandler.GC_Set_Ban_On_Match(msg);
    }

    // 邀请队伍
    public void GC_Invite_Team(MsgReader reader)
    {
        GC_Invite_Team_Msg msg = new GC_Invite_Team_Msg();
        msg.Read(reader);
        
        // 消息错误提示
        if (MUtils.ShowGCMessageError(msg.feedback))
            return;
            
        // No branching by invite type is done here; the whole decoded message goes to the handler.
        TeamServerGCHandler.GC_Invite_Team(msg);
    }
    
    // 快速加入队伍
    public void GC_Quick_Join_Team(MsgReader reader)
    {
        GC_Quick_Join_Team_Msg msg = new GC_Quick_Join_Team_Msg();
        msg.Read(reader);
        
        // 消息错误提示
        if (MUtils.ShowGCMessageError(msg.feedback))
            return;
            
        // Quick-join results follow the same read, check and forward order.
        TeamServerGCHandler.GC_Quick_Join_Team(msg);
    }
    
    // 单人消灭敌人
    public void GC_Check_Fight(MsgReader reader)
    {
        GC_Check_Fight_Msg msg = new GC_Check_Fight_Msg();
        msg.Read(reader);
        
        // 消息错误提示
        if (MUtils.ShowGCMessageError(msg.feedback))
            return;
            
        // Bound to CHECK_FIGHT_RESULT and forwarded only when the feedback check passes.
        TeamServerGCHandler.GC_Check_Fight(msg);
    }
    
    // 战斗三星结算
    public void GC_Fight_Result(MsgReader reader)
    {
        GC_Fight_Result_Msg msg = new GC_Fight_Result_Msg();
        msg.Read(reader);
        
        // 消息错误提示
        if (MUtils.ShowGCMessageError(msg.feedback))
            return;
            
        // The fight result, registered under GC_FIGHT_RESULT, is the last handler and takes the
        // same three steps.
        TeamServerGCHandler.GC_Fight_Result(msg);
    }
}
