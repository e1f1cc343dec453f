/*
 * Reads and writes the Show_Caton_Data reply: seven ints (feedback, value, palace, metropolitan,
 * provincial, type, myRank), an int-counted CatonRankInfo list, a long lastTime, then the
 * short-sized optional trailer. Write mirrors Read field for field, so the list's count prefix
 * decides where lastTime begins.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Show_Caton_Data: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Show_Caton_Data_Msg
{
	public int feedback;
	public int value;
	public int palace;
	public int metropolitan;
	public int provincial;
	public int type;
	public int myRank;
	public List<CatonRankInfo> list = new List<CatonRankInfo>();
	public long lastTime;
	public short optionalSize;
	public byte[] optionalData;

	public GC_Show_Caton_Data_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		value = reader.readInt();
		palace = reader.readInt();
		metropolitan = reader.readInt();
		provincial = reader.readInt();
		type = reader.readInt();
		myRank = reader.readInt();
		// Each CatonRankInfo reads its own bytes before the next one starts. A count of zero or
		// less reads none, and items are appended to the list.
		int list_length = reader.readInt();
		for (int i_list = 0; i_list < list_length; i_list++)
		{
			CatonRankInfo v_list;
			v_list = new CatonRankInfo();
			v_list.Read(reader);
			list.Add(v_list);
		}
		lastTime = reader.readLong();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(value);
		writer.writeInt(palace);
		writer.writeInt(metropolitan);
		writer.writeInt(provincial);
		writer.writeInt(type);
		writer.writeInt(myRank);
		writer.writeInt(list.Count);
		for (int i_list = 0; i_list < list.Count; i_list++)
		{
			list[i_list].Write(writer);
		}
		// lastTime is written after every list item, matching where Read expects it.
		writer.writeLong(lastTime);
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
