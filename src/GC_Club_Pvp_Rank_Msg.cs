/*
 * Moves a feedback int, two int ids, an int-counted list of rank entries and an optional byte tail
 * through the stream in one order. Read and Write must stay in step.
 */
using System.Collections.Generic;

public class GC_Club_Pvp_Rank_Msg
{
	public int feedback;

	public int clubId;

	public int castleId;

	public short optionalSize;

	public byte[] optionalData;

	public List<ClubBattlePvpRankInfo> clubBattleRPvpRankInfoList = new List<ClubBattlePvpRankInfo>();

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		clubId = reader.readInt();
		castleId = reader.readInt();
		// The list count comes after both ids. Each rank entry then reads its own fields from the
		// same reader.
		int listCount = reader.readInt();
		for (int i = 0; i < listCount; i++)
		{
			ClubBattlePvpRankInfo clubBattlePvpRankInfo = new ClubBattlePvpRankInfo();
			clubBattlePvpRankInfo.Read(reader);
			clubBattleRPvpRankInfoList.Add(clubBattlePvpRankInfo);
		}
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(clubId);
		writer.writeInt(castleId);
		int count = clubBattleRPvpRankInfoList.Count;
		writer.writeInt(count);
		for (int i = 0; i < count; i++)
		{
			clubBattleRPvpRankInfoList[i].Write(writer);
		}
		// For example, size 5 with a 5-byte array writes 5 and the bytes, while size 5 with a
		// 4-byte array writes only 0.
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
		{
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
