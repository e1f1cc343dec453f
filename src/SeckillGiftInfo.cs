using System.Collections.Generic;

/// <summary>
/// A SeckillGiftInfo record as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class SeckillGiftInfo
{
	public int id;
	public short optionalSize;
	public byte[] optionalData;

	public SeckillGiftInfo()
	{
	}

	public void Read(MsgReader reader)
	{
		id = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(id);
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
