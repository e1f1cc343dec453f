/*
 * Builds and sends the Arena requests. Each sender stores a fresh writer for its message type in
 * the inherited static msgWriter, then writes its arguments in the order shown. It closes with a
 * zero short for the empty trailer and sends, passing needWait through unchanged.
 */
using System.Collections.Generic;

/// <summary>
/// Sends the Arena requests: each sender takes a writer for its NetMessageType ID, writes its fields
/// in the order of its CG message class, then the empty optional trailer.
/// </summary>
public class ArenaCGMessage : CGMessage
{

	public static void CG_Arena_Embattle_Hero(List<ArenaEmbattleInfo> embattleList, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Arena_Embattle_Hero);
		// The count goes ahead of the records so the reader knows how many to read; an empty list
		// sends just 0 and no records.
		msgWriter.writeInt(embattleList.Count);
		for (int i_embattleList = 0; i_embattleList < embattleList.Count; i_embattleList++)
		{
			// Each record writes its heroKey, index, heroId and its own trailer, and the next
			// record follows right after it.
			embattleList[i_embattleList].Write(msgWriter);
		}
		// This zero short is the whole message's empty trailer, written after the list and
		// separate from each record's trailer.
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Select_RoleHero(long roleKey, long herokey, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Select_RoleHero);
		msgWriter.writeLong(roleKey);
		msgWriter.writeLong(herokey);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Show_Arena_Embattle(bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Show_Arena_Embattle);
		// A request with no fields still ends with the zero-length trailer, so the message keeps
		// its closing short.
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Show_Arena(bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Show_Arena);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Challenge_Arena(long roleKey, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Challenge_Arena);
		msgWriter.writeLong(roleKey);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Challenge_Arena_Sweep(long roleKey, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Challenge_Arena_Sweep);
		msgWriter.writeLong(roleKey);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Show_RoleHero(long roleKey, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Show_RoleHero);
		msgWriter.writeLong(roleKey);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}
}
