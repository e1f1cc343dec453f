/*
 * Holds a feedback code and a count-prefixed list of Flag entries, read and written in one order,
 * followed by the optional trailer.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Get_FlagList: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Get_FlagList_Msg
{
	public int feedback;
	public List<Flag> flagList = new List<Flag>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_Get_FlagList_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// A count of 3 builds three Flag objects in turn, each reading its own fields, before the
		// trailer short.
		int flagList_length = reader.readInt();
		for (int i_flagList = 0; i_flagList < flagList_length; i_flagList++)
		{
			Flag v_flagList = new Flag();
			v_flagList.Read(reader);
			flagList.Add(v_flagList);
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
		writer.writeInt(flagList.Count);
		for (int i_flagList = 0; i_flagList < flagList.Count; i_flagList++)
		{
			flagList[i_flagList].Write(writer);
		}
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
