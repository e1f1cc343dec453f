using System.Collections.Generic;

/// <summary>
/// A ClubGiftInfoBean record as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class ClubGiftInfoBean
{
	public long giftKey;
	public short optionalSize;
	public byte[] optionalData;

	public ClubGiftInfoBean()
	{
	}

	public void Read(MsgReader reader)
	{
		giftKey = reader.readLong();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeLong(giftKey);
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
