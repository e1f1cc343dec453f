using System.Collections.Generic;

/// <summary>
/// Reply Wear_Skin: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Wear_Skin_Msg
{
	public int feedback;
	public int skinId;
	public long key;
	public short optionalSize;
	public byte[] optionalData;

	public GC_Wear_Skin_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		skinId = reader.readInt();
		key = reader.readLong();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(skinId);
		writer.writeLong(key);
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
