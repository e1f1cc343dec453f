using System.Collections.Generic;

/// <summary>
/// Reply Ref_Prop: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Ref_Prop_Msg
{
	public int feedback;
	public short optionalSize;
	public byte[] optionalData;

	public GC_Ref_Prop_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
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
