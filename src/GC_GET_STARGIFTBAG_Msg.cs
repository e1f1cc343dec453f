using System.Collections.Generic;

/// <summary>
/// Reply GET_STARGIFTBAG: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_GET_STARGIFTBAG_Msg
{
	public int feedback;
	public int itemId;
	public short optionalSize;
	public byte[] optionalData;

	public GC_GET_STARGIFTBAG_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		itemId = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(itemId);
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
