/*
 * Decodes and encodes a reply of four ints, a count-prefixed int list and the optional trailer,
 * with Write emitting fields in the order Read consumes them.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Play_Blocking: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Play_Blocking_Msg
{
	public int feedback;
	public int dice;
	public int moldeId;
	public int point;
	public List<int> list = new List<int>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_Play_Blocking_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		dice = reader.readInt();
		moldeId = reader.readInt();
		point = reader.readInt();
		// The length int sits between point and the entries; Write restates it from list.Count, so
		// a list of 3 ints goes out as 3 followed by three ints.
		int list_length = reader.readInt();
		for (int i_list = 0; i_list < list_length; i_list++)
		{
			int v_list = default(int);
			v_list = reader.readInt();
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
		writer.writeInt(dice);
		writer.writeInt(moldeId);
		writer.writeInt(point);
		writer.writeInt(list.Count);
		for (int i_list = 0; i_list < list.Count; i_list++)
		{
			writer.writeInt(list[i_list]);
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
