using System.Collections.Generic;

/// <summary>
/// A BoxInfo record as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class BoxInfo
{
	public int lv;
	public int num;
	public short optionalSize;
	public byte[] optionalData;

	public BoxInfo()
	{
	}

	public void Read(MsgReader reader)
	{
		lv = reader.readInt();
		num = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(lv);
		writer.writeInt(num);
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
