/*
 * Builds and sends the Mine requests. Each sender asks ObtainWriter for a writer whose header
 * already holds the message ID and keeps it in the shared static msgWriter. It then appends its
 * fields big-endian in the order the server reads them, ends with a zero short, and calls
 * SendPackage, which patches the total length into the header and hands the writer on. needWait is
 * passed through as msgNeedShowLoading. Each call overwrites msgWriter, so a sender must finish
 * its whole write before the next one starts.
 */
using System.Collections.Generic;

/// <summary>
/// Sends the Mine requests: each sender takes a writer for its NetMessageType ID, writes its fields
/// in the order of its CG message class, then the empty optional trailer.
/// </summary>
public class MineCGMessage : CGMessage
{

	/// <summary>
	/// uid goes before mineId here, while CG_Mine_BeatBack writes the same two fields the other way
	/// round; each order must match what the server reads. Length example: 6 header + 8 long + 4
	/// int + 2 trailer = 20 bytes, the value SendPackage writes at offset 2.
	/// </summary>
	public static void CG_Mine_Kick(long uid, int mineId, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Mine_Kick);
		msgWriter.writeLong(uid);
		msgWriter.writeInt(mineId);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Mine_LogData(int type, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Mine_LogData);
		msgWriter.writeInt(type);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	/// <summary>
	/// mineId comes first, then uid, which is the reverse of CG_Mine_Kick.
	/// </summary>
	public static void CG_Mine_BeatBack(int mineId, long uid, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Mine_BeatBack);
		msgWriter.writeInt(mineId);
		msgWriter.writeLong(uid);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Mine_SetTime(int mineId, int time, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Mine_SetTime);
		msgWriter.writeInt(mineId);
		msgWriter.writeInt(time);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Mine_Occupy(int mineId, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Mine_Occupy);
		msgWriter.writeInt(mineId);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Mine_Loot(int mineId, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Mine_Loot);
		msgWriter.writeInt(mineId);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Mine_Help(int mineId, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Mine_Help);
		msgWriter.writeInt(mineId);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Mine_GiveUp(int mineId, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Mine_GiveUp);
		msgWriter.writeInt(mineId);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Mine_Helper_GiveUp(int mineId, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Mine_Helper_GiveUp);
		msgWriter.writeInt(mineId);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	/// <summary>
	/// pageNum is written before mineType, giving 6 + 4 + 4 + 2 = 16 bytes in all.
	/// </summary>
	public static void CG_Tab_Data(int pageNum, int mineType, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Tab_Data);
		msgWriter.writeInt(pageNum);
		msgWriter.writeInt(mineType);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Mine_Data(int mineId, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Mine_Data);
		msgWriter.writeInt(mineId);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}
}
