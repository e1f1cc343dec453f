using System.Collections.Generic;

/// <summary>
/// Reply Rename: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Rename_Msg
{
	public int feedback;
	public string name = string.Empty;
	public short optionalSize;
	public byte[] optionalData;

	public GC_Rename_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		name = reader.readUTF();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeUTF(name);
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
