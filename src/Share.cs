using System.Collections.Generic;

/// <summary>
/// A Share record as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class Share
{
	public int status;
	public int shareid;
	public short optionalSize;
	public byte[] optionalData;

	public Share()
	{
	}

	public void Read(MsgReader reader)
	{
		status = reader.readInt();
		shareid = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(status);
		writer.writeInt(shareid);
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
