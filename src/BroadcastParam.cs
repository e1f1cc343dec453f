using System.Collections.Generic;

/// <summary>
/// One text argument of a Broadcast (a player name may carry its vip marks), in wire order, then the optional trailer.
/// </summary>
public class BroadcastParam
{
	public string param;
	public short optionalSize;
	public byte[] optionalData;

	public BroadcastParam()
	{
	}

	public void Read(MsgReader reader)
	{
		param = reader.readUTF();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeUTF(param);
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
