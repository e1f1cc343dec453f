/*
 * Static senders for the ladder match, each filling the shared msgWriter field from start to send
 * within one call, so the next sender overwrites it. Requests with no parameters carry only the
 * trailer; those naming a rival send its uid, then its serverID.
 */
using System.Collections.Generic;

/// <summary>
/// Sends the LadderMatch requests: each sender takes a writer for its NetMessageType ID, writes its fields
/// in the order of its CG message class, then the empty optional trailer.
/// </summary>
public class LadderMatchCGMessage : CGMessage
{

	/// <summary>
	/// The id list goes out length first, then each id in list order; an empty list sends a count
	/// of 0 and no ids.
	/// </summary>
	public static void CG_Ladder_Match_Get_Reward(List<int> id, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Ladder_Match_Get_Reward);
		msgWriter.writeInt(id.Count);
		for (int i_id = 0; i_id < id.Count; i_id++)
		{
			msgWriter.writeInt(id[i_id]);
		}
		msgWriter.writeShort(0);
		// needWait passes to SendPackage unchanged, and every sender here defaults it to true.
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Kneel(long uid, int serverID, string serverName, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Kneel);
		// The rival's uid and serverID, in the same order CG_Ladder_Challenge and
		// CG_Show_Ladder_HeroInfo use; the server name follows as a UTF string.
		msgWriter.writeLong(uid);
		msgWriter.writeInt(serverID);
		msgWriter.writeUTF(serverName);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Show_Ladder_Match_Info(bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Show_Ladder_Match_Info);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Refresh_Rival(bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Refresh_Rival);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Ladder_Challenge(long uid, int serverID, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Ladder_Challenge);
		msgWriter.writeLong(uid);
		msgWriter.writeInt(serverID);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Show_Ladder_Match_Rank(bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Show_Ladder_Match_Rank);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Ladder_Match_Show_Reward(bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Ladder_Match_Show_Reward);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}

	public static void CG_Show_Ladder_HeroInfo(long uid, int serverID, bool needWait = true)
	{
		msgWriter = ObtainWriter(NetMessageType.CG_Show_Ladder_HeroInfo);
		msgWriter.writeLong(uid);
		msgWriter.writeInt(serverID);
		msgWriter.writeShort(0);
		msgWriter.SendPackage(needWait);
	}
}
