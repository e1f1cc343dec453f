using System.Collections.Generic;

/// <summary>
/// A SignInInfo record as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class SignInInfo
{
	public int type;
	public int status;
	public int progress;
	public short optionalSize;
	public byte[] optionalData;

	public SignInInfo()
	{
	}

	public void Read(MsgReader reader)
	{
		type = reader.readInt();
		status = reader.readInt();
		progress = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(type);
		writer.writeInt(status);
		writer.writeInt(progress);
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
