/*
 * Carries the Show_Caton_Award reply as int feedback, an int-counted CatonAwardInfo list, and the
 * short-sized optional trailer.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Show_Caton_Award: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Show_Caton_Award_Msg
{
	public int feedback;
	public List<CatonAwardInfo> list = new List<CatonAwardInfo>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_Show_Caton_Award_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// Each pass builds a CatonAwardInfo, lets it read its own fields, and appends it. A count
		// of zero or less reads nothing.
		int list_length = reader.readInt();
		for (int i_list = 0; i_list < list_length; i_list++)
		{
			CatonAwardInfo v_list = new CatonAwardInfo();
			v_list.Read(reader);
			list.Add(v_list);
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
		writer.writeInt(list.Count);
		for (int i_list = 0; i_list < list.Count; i_list++)
		{
			list[i_list].Write(writer);
		}
		// A zero size, null data, or a length other than optionalSize all write just a 0.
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
