
/******************** System消息处理 ********************/
public class SystemGCMessage : GCMessage
{
    public SystemGCMessage()
    {

    }

    /// <summary>
    /// Registers nine server message IDs, each cast to ushort, against the decode methods below; a
    /// method's name need not match its ID, as BACK_2_CLIENT maps to GC_Sys_Backstage.
    /// </summary>
    protected override void CollectObservers()
    {
        Register((ushort)P_GC_MessageID.SYSTEM_REWARD, GC_Sys_Reward);
        Register((ushort)P_GC_MessageID.SYSTEM_TIME, GC_System_Time);
        Register((ushort)P_GC_MessageID.USER_UNUSUAL, GC_User_Unusual);
        Register((ushort)P_GC_MessageID.BACK_2_CLIENT, GC_Sys_Backstage);    
        Register((ushort)P_GC_MessageID.GC_SDK_EXIT, GC_Sys_Exit); 
        Register((ushort)P_GC_MessageID.GC_EQUIPMENT_ORNAMENTS, GC_Get_Equipment_Ornaments);
        Register((ushort)P_GC_MessageID.GC_WORLD_OUTCHANNEL, GC_Send_WorldOut);
        Register((ushort)P_GC_MessageID.GC_WORLD_CONTENT, GC_WorldOut_Content);
        Register((ushort)P_GC_MessageID.ACTIVATE_KEY_RESULT, GC_Key);
    }

    // 奖励说明
    public void GC_Sys_Reward(MsgReader reader)
    {
        GC_Sys_Reward_Msg msg = new GC_Sys_Reward_Msg();
        // Read must run first: the feedback tested next belongs to the message object this call
        // fills.
        msg.Read(reader);
        
        // 消息错误提示
        if (MUtils.ShowGCMessageError(msg.feedback))
            return;
            
        // Reached only when ShowGCMessageError returns false for the feedback; on true the message
        // is dropped and SystemGCHandler is never called.
        SystemGCHandler.GC_Sys_Reward(msg);
    }

    // 游戏时间
    public void GC_System_Time(MsgReader reader)
    {
        GC_System_Time_Msg msg = new GC_System_Time_Msg();
        msg.Read(reader);
        
        // 消息错误提示
        if (MUtils.ShowGCMessageError(msg.feedback))
            return;
            
        // This follows the same read, check and forward order as the reward handler, and the
        // decoded time message goes to SystemGCHandler untouched.
        SystemGCHandler.GC_System_Time(msg);
    }
    
    // 角色异常消息(其他用户开启补偿协议)
    public void GC_User_Unusual(MsgReader reader)
    {
        GC_User_Unusual_Msg msg = new GC_User_Unusual_Msg();
        msg.Read(reader);
        
        // 消息错误提示
        if (MUtils.ShowGCMessageError(msg.feedback))
            return;
            
        // Forwarded only after the feedback check passes; this class keeps no state of its own
        // between reading and forwarding.
        SystemGCHandler.GC_User_Unusual(msg);
    }
    
    // 后台回复
    public void GC_Sys_Backstage(MsgReader reader)
    {
        GC_Sys_Backstage_Msg msg = new GC_Sys_Backstage_Msg();
        msg.Read(reader);
        
        // 消息错误提示
        if (MUtils.ShowGCMessageError(msg.feedback))
            return;
            
        // The backstage reply is decoded into its own message type, while the request side sends
        // only an int type and the closing short.
        SystemGCHandler.GC_Sys_Backstage(msg);
    }
    
    // 发送退出SDK  
    public void GC_Sys_Exit(MsgReader reader)
    {
        GC_Sys_Exit_Msg msg = new GC_Sys_Exit_Msg();
        msg.Read(reader);
        
        // 消息错误提示
        if (MUtils.ShowGCMessageError(msg.feedback))
            return;
            
        // The exit reply is forwarded the same way; an error in feedback stops it before
        // SystemGCHandler sees it.
        SystemGCHandler.GC_Sys_Exit(msg);
    }


    // 获取装备饰品
    public void GC_Get_Equipment_Ornaments(MsgReader reader)
    {
        GC_Get_Equipment_Ornaments_Msg msg = new GC_Get_Equipment_Ornaments_Msg();
        msg.Read(reader);
        
        // 消息错误提示
        if (MUtils.ShowGCMessageError(msg.feedback))
            return;
            
        // Passes the decoded ornaments message on; nothing here checks its contents beyond
        // feedback.
        SystemGCHandler.GC_Get_Equipment_Ornaments(msg);
    }

	// 发送世界频道
    public void GC_Send_WorldOut(MsgReader reader)
    {
        GC_Send_WorldOut_Msg msg = new GC_Send_WorldOut_Msg();
        msg.Read(reader);
        
        // 消息错误提示
        if (MUtils.ShowGCMessageError(msg.feedback))
            return;
            
        SystemGCHandler.GC_Send_WorldOut(msg);
    }
    
    // 收到地下通知消息
    public void GC_WorldOut_Content(MsgReader reader)
    {
        GC_WorldOut_Content_Msg msg = new GC_WorldOut_Content_Msg();
        // GC_WORLD_CONTENT has its own message type, separate from the GC_WORLD_OUTCHANNEL reply
        // handled just above.
        msg.Read(reader);
        
        // 消息错误提示
        if (MUtils.ShowGCMessageError(msg.feedback))
            return;
            
        SystemGCHandler.GC_WorldOut_Content(msg);
    }
    
    // 执行激活码
    public void GC_Key(MsgReader reader)
    {
        GC_Key_Msg msg = new GC_Key_Msg();
        msg.Read(reader);
        
        // 消息错误提示
        if (MUtils.ShowGCMessageError(msg.feedback))
            return;
            
        // This is the last of the nine handlers and follows the same read, check and forward
        // steps.
        SystemGCHandler.GC_Key(msg);
    }

}
