/*
 * Builds and sends the role-related client requests: each static method takes a writer for its
 * request code, writes its arguments in order, appends a zero short and sends, passing needWait
 * through to SendPackage. All of them share the static CGMessage.msgWriter, which each call
 * replaces, so one request's writes must finish before another request begins. The generic
 * collections import is needed only for the id list in CG_Aync_Request.
 */
using System.Collections.Generic;

/// <summary>
/// 客户端消息类
/// </summary>
public class RoleCGMessage : CGMessage
{
	/// <summary>
	/// 异步请求
	/// </summary>
	public static void CG_Aync_Request(List<short> requestIdList, bool needWait = true)
	{
		CGMessage.msgWriter = CGMessage.ObtainWriter(13000);
		
		// The count goes first as an int, then one short per id: for ids {5, 7} the body is int 2,
		// short 5, short 7, then the trailing short 0. An empty list sends just a zero count; a
		// null list throws at Count before any field is written.
		int requestIdListCount = requestIdList.Count;
		CGMessage.msgWriter.writeInt(requestIdListCount);
		for (int i = 0; i < requestIdListCount; i++)
		{
			CGMessage.msgWriter.writeShort(requestIdList[i]); 
		}
		
		CGMessage.msgWriter.writeShort(0); 
		CGMessage.msgWriter.SendPackage(needWait);
	}
	
	/// <summary>
	/// 请求玩家数据
	/// </summary>
	public static void CG_Loading_Role(bool needWait = true)
	{
		CGMessage.msgWriter = CGMessage.ObtainWriter(13002);
		
		CGMessage.msgWriter.writeShort(0); 
		CGMessage.msgWriter.SendPackage(needWait);
	}
	
	/// <summary>
	/// 玩家完成了新手式范（1.3）
	/// </summary>
	public static void CG_CompleteNewWave(bool needWait = true)
	{
		// Although this is a completion notice, the code one above it, 13008, is what
		// RoleGCMessage routes to GC_Enter_Game.
		CGMessage.msgWriter = CGMessage.ObtainWriter(13007);
		
		CGMessage.msgWriter.writeShort(0); 
		CGMessage.msgWriter.SendPackage(needWait);
	}
	
	/// <summary>
	/// 请求刷新角色昵称
	/// </summary>
	public static void CG_ReFreshname(bool needWait = true)
	{
		CGMessage.msgWriter = CGMessage.ObtainWriter(13009);
		
		CGMessage.msgWriter.writeShort(0); 
		CGMessage.msgWriter.SendPackage(needWait);
	}
	
	/// <summary>
	/// 请求改名
	/// </summary>
	public static void CG_Rename(string name, bool needWait = true)
	{
		CGMessage.msgWriter = CGMessage.ObtainWriter(13011);
		
		CGMessage.msgWriter.writeUTF(name); 
		CGMessage.msgWriter.writeShort(0); 
		CGMessage.msgWriter.SendPackage(needWait);
	}
	
	/// <summary>
	/// 角色绑定
	/// </summary>
	public static void CG_Role_Bind(long bindPassportId, string bindUniqueKey, bool needWait = true)
	{
		CGMessage.msgWriter = CGMessage.ObtainWriter(13013);
		
		// The passport id goes out as a long ahead of the UTF key, and the receiver reads them in
		// that order.
		CGMessage.msgWriter.writeLong(bindPassportId); 
		CGMessage.msgWriter.writeUTF(bindUniqueKey); 
		CGMessage.msgWriter.writeShort(0); 
		CGMessage.msgWriter.SendPackage(needWait);
	}
	
	/// <summary>
	///用于角色头像
	/// </summary>
	public static void CG_Change_HeadIcon(int headIconId, bool needWait = true)
	{
		CGMessage.msgWriter = CGMessage.ObtainWriter(13017);
		
		CGMessage.msgWriter.writeInt(headIconId); 
		CGMessage.msgWriter.writeShort(0); 
		CGMessage.msgWriter.SendPackage(needWait);
	}
	
	/// <summary>
	/// 请求显示成长优惠
	/// </summary>
	public static void CG_Show_Level_Preferential(bool needWait = true)
	{
		CGMessage.msgWriter = CGMessage.ObtainWriter(13023);
		
		CGMessage.msgWriter.writeShort(0); 
		CGMessage.msgWriter.SendPackage(needWait);
	}
	
	/// <summary>
	/// 成长优惠礼包领取
	/// </summary>
	public static void CG_Reward_Level_Preferential(int level, bool needWait = true)
	{
		CGMessage.msgWriter = CGMessage.ObtainWriter(13025);
		
		CGMessage.msgWriter.writeInt(level); 
		CGMessage.msgWriter.writeShort(0); 
		CGMessage.msgWriter.SendPackage(needWait);
	}
	
	/// <summary>
	/// 请求用户数据
	/// </summary>
	public static void CG_Update_Role(bool needWait = true)
	{
		CGMessage.msgWriter = CGMessage.ObtainWriter(13028);
		
		CGMessage.msgWriter.writeShort(0); 
		CGMessage.msgWriter.SendPackage(needWait);
	}
	
	/// <summary>
	/// 请求战力值
	/// </summary>
	public static void CG_Update_FightPower(bool needWait = true)
	{
		CGMessage.msgWriter = CGMessage.ObtainWriter(13030);
		
		CGMessage.msgWriter.writeShort(0); 
		CGMessage.msgWriter.SendPackage(needWait);
	}
}
