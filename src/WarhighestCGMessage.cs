using System.Collections.Generic;

/// <summary>
/// Sends the Warhighest requests: each sender takes a writer for its NetMessageType ID, writes its fields
/// in the order of its CG message class, then the empty optional trailer.
/// </summary>
public class WarhighestCGMessage : CGMessage
{

	public static void CG_WarHighest_Wave(int levelId, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_WarHighest_Wave);
		msgWriter.writeInt(levelId);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_WarHighest_Hero_In(int levelId, List<HeroXYInfo> heroXYInfoList, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_WarHighest_Hero_In);
		msgWriter.writeInt(levelId);
		msgWriter.writeInt(heroXYInfoList.Count);
		for (int i_heroXYInfoList = 0; i_heroXYInfoList < heroXYInfoList.Count; i_heroXYInfoList++)
		{
			heroXYInfoList[i_heroXYInfoList].Write(msgWriter);
		}
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_WarHighest_Enter(bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_WarHighest_Enter);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_WarHighest_Rank(bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_WarHighest_Rank);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}
}
