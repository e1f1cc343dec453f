using System.Collections.Generic;

/// <summary>
/// Reply Refresh_Rival: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Refresh_Rival_Msg
{
	public int feedback;
	public int rivalInfo;
	public int refTime;
	public short optionalSize;
	public byte[] optionalData;

	public GC_Refresh_Rival_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		rivalInfo = reader.readInt();
		refTime = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(rivalInfo);
		writer.writeInt(refTime);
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
