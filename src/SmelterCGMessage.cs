/*
 * Sends the four smelter requests, which share one body layout and differ only in request code
 * (13200, 13202, 13204, 13206): an int smelter value, an int count, each SmelterInfo writing
 * itself onto the shared writer in list order, then a zero short. The generic import serves the
 * List<SmelterInfo> parameters.
 */
using System.Collections.Generic;

/// <summary>
/// 客户端消息类
/// </summary>
public class SmelterCGMessage : CGMessage
{
	/// <summary>
	/// 分解《1.5》
	/// </summary>
	public static void CG_Smelter_Decompose(int smelter, List<SmelterInfo> smelterList, bool needWait = true)
	{
		CGMessage.msgWriter = CGMessage.ObtainWriter(13200);
		
		CGMessage.msgWriter.writeInt(smelter); 
		// For two items the body is int smelter, int 2, item 0's fields, item 1's fields, short 0;
		// an empty list sends count 0 and no items, and a null list throws at Count.
		int smelterListCount = smelterList.Count;
		CGMessage.msgWriter.writeInt(smelterListCount);
		for (int i = 0; i < smelterListCount; i++)
		{
			// Each element is handed the static msgWriter, so it must write into that same writer;
			// a null element throws here after earlier items were already written.
			smelterList[i].Write(CGMessage.msgWriter);         
		}
		
		CGMessage.msgWriter.writeShort(0); 
		CGMessage.msgWriter.SendPackage(needWait);
	}
	
	/// <summary>
	/// 回收《1.5》：
	/// </summary>
	public static void CG_Smelter_Recover(int smelter, List<SmelterInfo> smelterList, bool needWait = true)
	{
		CGMessage.msgWriter = CGMessage.ObtainWriter(13202);
		
		CGMessage.msgWriter.writeInt(smelter); 
		int smelterListCount = smelterList.Count;
		CGMessage.msgWriter.writeInt(smelterListCount);
		for (int i = 0; i < smelterListCount; i++)
		{
			smelterList[i].Write(CGMessage.msgWriter);         
		}
		
		CGMessage.msgWriter.writeShort(0); 
		CGMessage.msgWriter.SendPackage(needWait);
	}
	
	/// <summary>
	/// 请求可获得奖励展示《1.5》：
	/// </summary>
	public static void CG_Smelter_Show_Decompose(int smelter, List<SmelterInfo> smelterList, bool needWait = true)
	{
		CGMessage.msgWriter = CGMessage.ObtainWriter(13204);
		
		CGMessage.msgWriter.writeInt(smelter); 
		int smelterListCount = smelterList.Count;
		CGMessage.msgWriter.writeInt(smelterListCount);
		for (int i = 0; i < smelterListCount; i++)
		{
			smelterList[i].Write(CGMessage.msgWriter);         
		}
		
		CGMessage.msgWriter.writeShort(0); 
		CGMessage.msgWriter.SendPackage(needWait);
	}
	
	/// <summary>
	/// 请求可回收奖励展示《1.5》：
	/// </summary>
	public static void CG_Smelter_Show_Recover(int smelter, List<SmelterInfo> smelterList, bool needWait = true)
	{
		CGMessage.msgWriter = CGMessage.ObtainWriter(13206);
		
		CGMessage.msgWriter.writeInt(smelter); 
		int smelterListCount = smelterList.Count;
		CGMessage.msgWriter.writeInt(smelterListCount);
		for (int i = 0; i < smelterListCount; i++)
		{
			smelterList[i].Write(CGMessage.msgWriter);         
		}
		
		CGMessage.msgWriter.writeShort(0); 
		CGMessage.msgWriter.SendPackage(needWait);
	}
}
