using System.Collections.Generic;

/// <summary>
/// A Rolemammon record as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class Rolemammon
{
	public long time;
	public string name = string.Empty;
	public long diamond;
	public short optionalSize;
	public byte[] optionalData;

	public Rolemammon()
	{
	}

	public void Read(MsgReader reader)
	{
		time = reader.readLong();
		name = reader.readUTF();
		diamond = reader.readLong();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeLong(time);
		writer.writeUTF(name);
		writer.writeLong(diamond);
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
