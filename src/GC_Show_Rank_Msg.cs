/*
 * Carries a reply of an int, a count-prefixed RankInfo list, a trailing int and the optional byte
 * trailer, with Read and Write sharing this order.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Show_Rank: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Show_Rank_Msg
{
	public int feedback;
	public List<RankInfo> rankInfoList = new List<RankInfo>();
	public int rankType;
	public short optionalSize;
	public byte[] optionalData;

	public GC_Show_Rank_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// A count of zero or less leaves rankInfoList empty.
		int rankInfoList_length = reader.readInt();
		for (int i_rankInfoList = 0; i_rankInfoList < rankInfoList_length; i_rankInfoList++)
		{
			RankInfo v_rankInfoList;
			v_rankInfoList = new RankInfo();
			v_rankInfoList.Read(reader);
			rankInfoList.Add(v_rankInfoList);
		}
		// rankType follows the list on the wire, so it can only be read after every RankInfo has
		// consumed its bytes.
		rankType = reader.readInt();
		// A non-positive size reads no bytes and leaves optionalData as it was.
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(rankInfoList.Count);
		for (int i_rankInfoList = 0; i_rankInfoList < rankInfoList.Count; i_rankInfoList++)
		{
			rankInfoList[i_rankInfoList].Write(writer);
		}
		writer.writeInt(rankType);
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
