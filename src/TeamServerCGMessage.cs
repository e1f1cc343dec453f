/*
 * Builds and sends the client's team-server requests, such as viewing activity and team data,
 * matching, readiness, banning, invites, quick join and fight checks. Each static method stores a
 * writer for one P_CG_MessageID in the shared static msgWriter, writes its arguments in a fixed
 * order, appends a short 0 and calls SendPackage with needWait. The using directive serves the
 * List<long> in the readiness request, the only payload here whose length varies.
 */
using System.Collections.Generic;

/******************** TeamServer消息处理 ********************/
public class TeamServerCGMessage : CGMessage
{
    public TeamServerCGMessage()
    {

    }


    // 查看开服活动
    public static void CG_Show_Open_Level(bool needWait = true)
    {
        msgWriter = ObtainWriter((ushort)P_CG_MessageID.OPEN_LEVEL_ACTIVITY);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
    
    // 显示组队长老汇
    public static void CG_Show_Team_Data(bool needWait = true)
    {
        msgWriter = ObtainWriter((ushort)P_CG_MessageID.SHOW_TEAMSERVER);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
    
    // 请求匹配
    public static void CG_Match_Team(int modelId, bool needWait = true)
    {
        msgWriter = ObtainWriter((ushort)P_CG_MessageID.INTO_TEAMMATCH);
        msgWriter.writeInt(modelId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
    
    // 准备战斗
    public static void CG_Prepare_Team(int modelId, int status, long teamId, List<long> heroKeyList, bool needWait = true)
    {
        msgWriter = ObtainWriter((ushort)P_CG_MessageID.PREPARE_TEAMMATCH);
        msgWriter.writeInt(modelId);
        msgWriter.writeInt(status);
        msgWriter.writeLong(teamId);
        
        int i = 0;
        // Count is read once and written as an int ahead of the keys, so the length comes before
        // the items. For example, keys [11, 22] produce modelId, status, teamId, 2, 11, 22, then
        // the closing short. An empty list writes a count of 0 and no keys. A null list throws at
        // Count after the header fields are already written, and this call sends nothing.
        int count = heroKeyList.Count;
        msgWriter.writeInt(count);
        for (; i < count; i++)
        {
            msgWriter.writeLong(heroKeyList[i]);
        }
        
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
    
    // 禁止匹配
    public static void CG_Set_Ban_On_Match(long teamId, bool needWait = true)
    {
        msgWriter = ObtainWriter((ushort)P_CG_MessageID.BAN_ON_MATCH);
        msgWriter.writeLong(teamId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
    
    // 邀请队伍货一键邀请
    public static void CG_Invite_Team(int type, bool needWait = true)//type 0>邀请 1>一键
    {
        msgWriter = ObtainWriter((ushort)P_CG_MessageID.INVITE_TEAM);
        msgWriter.writeInt(type);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
    
    // 快速加入队伍 
    public static void CG_Quick_Join_Team(int type,long teamId, bool needWait = true)
    {
        msgWriter = ObtainWriter((ushort)P_CG_MessageID.QUICK_JOIN_TEAM);
        msgWriter.writeInt(type);
        // type goes before teamId, and both are sent exactly as given.
        msgWriter.writeLong(teamId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
    
    // 单人消灭敌人
    public static void CG_Check_Fight(int waveId, long teamId, bool needWait = true)
    {
        msgWriter = ObtainWriter((ushort)P_CG_MessageID.CHECK_FIGHT);
        msgWriter.writeInt(waveId);
        msgWriter.writeLong(teamId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
}
