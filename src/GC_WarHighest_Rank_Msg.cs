/*
 * Carries a reply of an int, a count-prefixed WarhighestRankBean list, one more int and the
 * optional byte trailer. Write mirrors Read.
 */
using System.Collections.Generic;

/// <summary>
/// Reply WarHighest_Rank: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_WarHighest_Rank_Msg
{
	public int feedback;
	public List<WarhighestRankBean> warhighestRank = new List<WarhighestRankBean>();
	public int rank;
	public short optionalSize;
	public byte[] optionalData;

	public GC_WarHighest_Rank_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		int warhighestRank_length = reader.readInt();
		for (int i_warhighestRank = 0; i_warhighestRank < warhighestRank_length; i_warhighestRank++)
		{
			WarhighestRankBean v_warhighestRank = new WarhighestRankBean();
			v_warhighestRank.Read(reader);
			warhighestRank.Add(v_warhighestRank);
		}
		// rank comes after the list, so it can only be read once every WarhighestRankBean has read
		// itself.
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
		writer.writeInt(warhighestRank.Count);
		for (int i_warhighestRank = 0; i_warhighestRank < warhighestRank.Count; i_warhighestRank++)
		{
			warhighestRank[i_warhighestRank].Write(writer);
		}
		writer.writeInt(rank);
		// The trailer carries bytes only when optionalSize is nonzero and equals the array's
		// length. For example, optionalSize 5 with a 5-byte array writes 5 and then those five
		// bytes.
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
