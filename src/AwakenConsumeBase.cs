using System.Collections.Generic;

/// <summary>
/// A hero or item used up by an awakening as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class AwakenConsumeBase
{
	public int ConsumptionType;
	public int Id;
	public short optionalSize;
	public byte[] optionalData;

	public AwakenConsumeBase()
	{
	}

	public void Read(MsgReader reader)
	{
		ConsumptionType = reader.readInt();
		Id = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(ConsumptionType);
		writer.writeInt(Id);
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
