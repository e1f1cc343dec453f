using System.Collections.Generic;

/// <summary>
/// A Harem record as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class Harem
{
	public int favor;
	public int haremId;
	public int haremStatu;
	public short optionalSize;
	public byte[] optionalData;

	public Harem()
	{
	}

	public void Read(MsgReader reader)
	{
		favor = reader.readInt();
		haremId = reader.readInt();
		haremStatu = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(favor);
		writer.writeInt(haremId);
		writer.writeInt(haremStatu);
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
