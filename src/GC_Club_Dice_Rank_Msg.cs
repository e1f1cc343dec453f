/*
 * Carries a feedback int and a count-prefixed list of ClubDiceRankBean entries before the
 * short-prefixed trailer. Read creates each bean and leaves its fields to the bean's own Read, and
 * Write hands off to each bean the same way.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Club_Dice_Rank: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Club_Dice_Rank_Msg
{
	public int feedback;
	public List<ClubDiceRankBean> clubDiceRankList = new List<ClubDiceRankBean>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_Club_Dice_Rank_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// Read adds to whatever the list already holds, so reading into a reused instance keeps
		// the earlier entries.
		int clubDiceRankList_length = reader.readInt();
		for (int i_clubDiceRankList = 0; i_clubDiceRankList < clubDiceRankList_length; i_clubDiceRankList++)
		{
			ClubDiceRankBean v_clubDiceRankList = new ClubDiceRankBean();
			v_clubDiceRankList.Read(reader);
			clubDiceRankList.Add(v_clubDiceRankList);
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
		writer.writeInt(clubDiceRankList.Count);
		for (int i_clubDiceRankList = 0; i_clubDiceRankList < clubDiceRankList.Count; i_clubDiceRankList++)
		{
			clubDiceRankList[i_clubDiceRankList].Write(writer);
		}
		// A size of 5 with a 5-byte array writes 5 and then the bytes; any mismatch writes only 0.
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
