/*
 * Encodes an int feedback code, a count-prefixed list of ClubBattleRankInfo rows and a
 * short-prefixed byte trailer, with each row reading and writing its own fields between the count
 * and the trailer.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Club_Battle_Rank: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Club_Battle_Rank_Msg
{
	public int feedback;
	public List<ClubBattleRankInfo> clubBattleRankInfoList = new List<ClubBattleRankInfo>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_Club_Battle_Rank_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		int clubBattleRankInfoList_length = reader.readInt();
		for (int i_clubBattleRankInfoList = 0; i_clubBattleRankInfoList < clubBattleRankInfoList_length; i_clubBattleRankInfoList++)
		{
			ClubBattleRankInfo v_clubBattleRankInfoList;
			v_clubBattleRankInfoList = new ClubBattleRankInfo();
			v_clubBattleRankInfoList.Read(reader);
			clubBattleRankInfoList.Add(v_clubBattleRankInfoList);
		}
		optionalSize = reader.readShort();
		// A size that is not positive skips the byte read, so optionalData keeps its earlier
		// value.
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		// The count written is the list's current size, so the number of rows that follow always
		// matches it.
		writer.writeInt(clubBattleRankInfoList.Count);
		for (int i_clubBattleRankInfoList = 0; i_clubBattleRankInfoList < clubBattleRankInfoList.Count; i_clubBattleRankInfoList++)
		{
			clubBattleRankInfoList[i_clubBattleRankInfoList].Write(writer);
		}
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
