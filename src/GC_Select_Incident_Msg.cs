/*
 * Holds the Select_Incident reply: int feedback, an int-counted list of ints, then C_result and
 * S_result, then the short-sized optional trailer.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Select_Incident: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Select_Incident_Msg
{
	public int feedback;
	public List<int> list = new List<int>();
	public int C_result;
	public int S_result;
	public short optionalSize;
	public byte[] optionalData;

	public GC_Select_Incident_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		int list_length = reader.readInt();
		for (int i_list = 0; i_list < list_length; i_list++)
		{
			int v_list = default(int);
			v_list = reader.readInt();
			list.Add(v_list);
		}
		// These two ints follow the list, so they are reached only after all counted entries have
		// been read.
		C_result = reader.readInt();
		S_result = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		// The prefix comes from list.Count. For example, entries 5 and 7 write 2, 5, 7 before
		// C_result.
		writer.writeInt(list.Count);
		for (int i_list = 0; i_list < list.Count; i_list++)
		{
			writer.writeInt(list[i_list]);
		}
		writer.writeInt(C_result);
		writer.writeInt(S_result);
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
