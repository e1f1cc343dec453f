using System.Collections.Generic;

/// <summary>
/// A PhysicalInfo record as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class PhysicalInfo
{
	public int physical;
	public int energy;
	public short optionalSize;
	public byte[] optionalData;

	public PhysicalInfo()
	{
	}

	public void Read(MsgReader reader)
	{
		physical = reader.readInt();
		energy = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(physical);
		writer.writeInt(energy);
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
