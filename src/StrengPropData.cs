using System.Collections.Generic;

/// <summary>
/// A StrengPropData record as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class StrengPropData
{
	public int propKind;
	public int propLevel;
	public int propExp;
	public short optionalSize;
	public byte[] optionalData;

	public StrengPropData()
	{
	}

	public void Read(MsgReader reader)
	{
		propKind = reader.readInt();
		propLevel = reader.readInt();
		propExp = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(propKind);
		writer.writeInt(propLevel);
		writer.writeInt(propExp);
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
