using System.Collections.Generic;

/// <summary>
/// Reply Get_Broadcast: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Get_Broadcast_Msg
{
	public int feedback;
	public Broadcast broadcastList = new Broadcast();
	public short optionalSize;
	public byte[] optionalData;

	public GC_Get_Broadcast_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		broadcastList = new Broadcast();
		broadcastList.Read(reader);
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		broadcastList.Write(writer);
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
