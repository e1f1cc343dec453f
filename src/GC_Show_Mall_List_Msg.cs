/*
 * Carries a reply of a leading int, a count-prefixed MallInfo list and the optional byte trailer.
 * Write emits the same fields that Read consumes.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Show_Mall_List: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Show_Mall_List_Msg
{
	public int feedback;
	public List<MallInfo> mallInfoList = new List<MallInfo>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_Show_Mall_List_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// The count is read once in the loop initializer, not on each pass. This fixes size before
		// the first MallInfo reads itself.
		for (int i = 0, size = reader.readInt(); i < size; ++i)
		{
			MallInfo info = new MallInfo();
			info.Read(reader);
			mallInfoList.Add(info);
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
		writer.writeInt(mallInfoList.Count);
		foreach (MallInfo info in mallInfoList)
		{
			info.Write(writer);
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
