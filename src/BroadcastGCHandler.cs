/// <summary>
/// Routes broadcast notices into one of two display pools by type. Type 1 goes to the player horn
/// panel, type 2 goes to the system horn panel, and any other type is dropped. System broadcasts
/// are also kept in RoleDataCenter.systemBroadcastList, and each system-list message pushes at most
/// one entry, the one at the shared play index, to display.
/// </summary>
public class BroadcastGCHandler
{
	public static void GC_Get_BroadcastList(GC_Get_BroadcastList_Msg msg)
	{
		TDDebug.LogXiaoLaba("收到喇叭消息！数量：" + (msg.broadcastList != null ? msg.broadcastList.Count : 0), DebugLevel.Info);
        // A null list logs a count of zero and queues nothing.
        if (msg.broadcastList != null)
		{
			foreach (Broadcast item in msg.broadcastList)
			{
				if (item.type == 1)
				{
					UIPlayerHornPanel.AddTVNoticeToPool(item);
				}
				else if (item.type == 2)
				{
					UISystemHornPanel.AddTVNoticeToPool(item);
				}
			}
		}
	}

	public static void GC_Get_Broadcast(GC_Get_Broadcast_Msg msg)
	{
		TDDebug.LogXiaoLaba("收到单个喇叭消息!", DebugLevel.Info);
		if (msg.broadcastList != null)
		{
			if (msg.broadcastList.type == 1)
			{
				UIPlayerHornPanel.AddTVNoticeToPool(msg.broadcastList);
			}
			else if (msg.broadcastList.type == 2)
			{
				UISystemHornPanel.AddTVNoticeToPool(msg.broadcastList);
			}
		}
	}

	public static void GC_Get_SystemBroadcastList(GC_Get_SystemBroadcastList_Msg msg)
	{
		TDDebug.LogXiaoLaba("!!!!收到喇叭池消息！数量：" + msg.systemBroadcastList.Count, DebugLevel.Info);
		RoleDataCenter.systemBroadcastList.AddRange(msg.systemBroadcastList);
		// New entries are appended, then the entry at curPlaySystemBroadcastIndex is queued and
		// the index advances. For example, index 2 with 5 entries stored queues entry 2 and moves
		// to 3. An index already equal to the count queues nothing.
		if (RoleDataCenter.systemBroadcastList.Count > 0 && RoleDataCenter.curPlaySystemBroadcastIndex < RoleDataCenter.systemBroadcastList.Count)
		{
			if (RoleDataCenter.systemBroadcastList[RoleDataCenter.curPlaySystemBroadcastIndex].type == 1)
			{
				UIPlayerHornPanel.AddTVNoticeToPool(RoleDataCenter.systemBroadcastList[RoleDataCenter.curPlaySystemBroadcastIndex]);
			}
			else if (RoleDataCenter.systemBroadcastList[RoleDataCenter.curPlaySystemBroadcastIndex].type == 2)
			{
				UISystemHornPanel.AddTVNoticeToPool(RoleDataCenter.systemBroadcastList[RoleDataCenter.curPlaySystemBroadcastIndex]);
			}
			RoleDataCenter.curPlaySystemBroadcastIndex++;
		}
	}
}
