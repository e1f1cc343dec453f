using System.Collections.Generic;

/// <summary>
/// A RolePet record as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class RolePet
{
	public int petId;
	public short optionalSize;
	public byte[] optionalData;

	public RolePet()
	{
	}

	public void Read(MsgReader reader)
	{
		petId = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(petId);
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
