using System.Collections.Generic;

/// <summary>
/// A WarDailyEnd record as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class WarDailyEnd
{
	public int warDailyId;
	public int warDailyValue;
	public short optionalSize;
	public byte[] optionalData;

	public WarDailyEnd()
	{
	}

	public void Read(MsgReader reader)
	{
		warDailyId = reader.readInt();
		warDailyValue = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(warDailyId);
		writer.writeInt(warDailyValue);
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
