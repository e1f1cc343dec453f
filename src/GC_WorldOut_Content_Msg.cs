using System.Collections.Generic;

/// <summary>
/// Reply WorldOut_Content: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_WorldOut_Content_Msg
{
	public int feedback;
	public WorldOut worldOut = new WorldOut();
	public short optionalSize;
	public byte[] optionalData;

	public GC_WorldOut_Content_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		worldOut.Read(reader);
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		worldOut.Write(writer);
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
