using System.Collections.Generic;

/// <summary>
/// Reply Get_ContestOpen: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Get_ContestOpen_Msg
{
	public int feedback;
	public int isopen;
	public short optionalSize;
	public byte[] optionalData;

	public GC_Get_ContestOpen_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		isopen = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(isopen);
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
