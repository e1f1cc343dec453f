/*
 * Moves a reply of three ints, a count-prefixed WarhighestBean list and the optional byte trailer
 * between the wire and its fields. Read and Write keep the same order.
 */
using System.Collections.Generic;

/// <summary>
/// Reply WarHighest_Enter: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_WarHighest_Enter_Msg
{
	public int feedback;
	public int rank;
	public int totleScore;
	public List<WarhighestBean> warhighestList = new List<WarhighestBean>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_WarHighest_Enter_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// rank and totleScore come before the list count. Both are ints, so swapping them in only
		// one method would silently exchange their values.
		rank = reader.readInt();
		totleScore = reader.readInt();
		// Each WarhighestBean is built fresh, reads itself and is appended in wire order.
		int warhighestList_length = reader.readInt();
		for (int i_warhighestList = 0; i_warhighestList < warhighestList_length; i_warhighestList++)
		{
			WarhighestBean v_warhighestList = new WarhighestBean();
			v_warhighestList.Read(reader);
			warhighestList.Add(v_warhighestList);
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
		writer.writeInt(rank);
		writer.writeInt(totleScore);
		writer.writeInt(warhighestList.Count);
		for (int i_warhighestList = 0; i_warhighestList < warhighestList.Count; i_warhighestList++)
		{
			warhighestList[i_warhighestList].Write(writer);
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
