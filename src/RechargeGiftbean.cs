using System.Collections.Generic;

/// <summary>
/// A RechargeGiftbean record as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class RechargeGiftbean
{
	public int day;
	public int diamond;
	public short optionalSize;
	public byte[] optionalData;

	public RechargeGiftbean()
	{
	}

	public void Read(MsgReader reader)
	{
		day = reader.readInt();
		diamond = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(day);
		writer.writeInt(diamond);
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
