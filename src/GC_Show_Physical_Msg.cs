using System.Collections.Generic;

/// <summary>
/// Reply Show_Physical: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Show_Physical_Msg
{
	public int feedback;
	public PhysicalInfo physicalInfo = new PhysicalInfo();
	public short optionalSize;
	public byte[] optionalData;

	public GC_Show_Physical_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		physicalInfo = new PhysicalInfo();
		physicalInfo.Read(reader);
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		physicalInfo.Write(writer);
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
