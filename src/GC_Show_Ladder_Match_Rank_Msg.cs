/*
 * Carries a reply holding a count-prefixed list of LadderMatchRank records, a count-prefixed list
 * of longs and an int, framed by a leading int and a trailing short-prefixed optional byte block.
 * Read and Write walk the fields in the same order, so each list's count must sit directly before
 * its elements.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Show_Ladder_Match_Rank: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Show_Ladder_Match_Rank_Msg
{
	public int feedback;
	public List<LadderMatchRank> ladderMatchRankList = new List<LadderMatchRank>();
	public List<long> isWorship = new List<long>();
	public int rank;
	public short optionalSize;
	public byte[] optionalData;

	public GC_Show_Ladder_Match_Rank_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		int ladderMatchRankList_length = reader.readInt();
		for (int i_ladderMatchRankList = 0; i_ladderMatchRankList < ladderMatchRankList_length; i_ladderMatchRankList++)
		{
			LadderMatchRank v_ladderMatchRankList = new LadderMatchRank();
			v_ladderMatchRankList.Read(reader);
			ladderMatchRankList.Add(v_ladderMatchRankList);
		}
		// isWorship holds raw longs read one by one with readLong. Its count is independent of the
		// ranking list's count, so the two lists need not be the same length.
		int isWorship_length = reader.readInt();
		for (int i_isWorship = 0; i_isWorship < isWorship_length; i_isWorship++)
		{
			long v_isWorship = default(long);
			v_isWorship = reader.readLong();
			isWorship.Add(v_isWorship);
		}
		rank = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(ladderMatchRankList.Count);
		for (int i_ladderMatchRankList = 0; i_ladderMatchRankList < ladderMatchRankList.Count; i_ladderMatchRankList++)
		{
			ladderMatchRankList[i_ladderMatchRankList].Write(writer);
		}
		writer.writeInt(isWorship.Count);
		for (int i_isWorship = 0; i_isWorship < isWorship.Count; i_isWorship++)
		{
			writer.writeLong(isWorship[i_isWorship]);
		}
		writer.writeInt(rank);
		// A negative optionalSize can never equal an array length, so it also writes 0.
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
