using System.Collections.Generic;

/// <summary>
/// A GiftInfo record as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class GiftInfo
{
	public int giftId;
	public int state;
	public short optionalSize;
	public byte[] optionalData;

	public GiftInfo()
	{
	}

	public void Read(MsgReader reader)
	{
		giftId = reader.readInt();
		state = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(giftId);
		writer.writeInt(state);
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
