using System.Collections.Generic;

/// <summary>
/// An item handed to the smelter as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class SmelterInfo
{
	public long key;
	public int itemType;
	public int count;
	public short optionalSize;
	public byte[] optionalData;

	public SmelterInfo()
	{
	}

	public void Read(MsgReader reader)
	{
		key = reader.readLong();
		itemType = reader.readInt();
		count = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeLong(key);
		writer.writeInt(itemType);
		writer.writeInt(count);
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
