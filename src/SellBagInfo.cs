using System.Collections.Generic;

/// <summary>
/// A bag entry sold in a batch sale (its bag key and the count sold) as it travels inside messages:
/// its fields in wire order, then the optional trailer.
/// </summary>
public class SellBagInfo
{
	public long key;
	public int count;
	public short optionalSize;
	public byte[] optionalData;

	public SellBagInfo()
	{
	}

	public void Read(MsgReader reader)
	{
		key = reader.readLong();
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
