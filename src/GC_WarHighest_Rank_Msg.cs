using System.Collections.Generic;

/// <summary>
/// Reply WarHighest_Rank: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_WarHighest_Rank_Msg
{
	public int feedback;
	public int warhighestRank;
	public int rank;
	public short optionalSize;
	public byte[] optionalData;

	public GC_WarHighest_Rank_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		warhighestRank = reader.readInt();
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
		writer.writeInt(warhighestRank);
		writer.writeInt(rank);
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
