using System.Collections.Generic;

/// <summary>
/// A refined attribute of an artifact as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class SuccinctPropData
{
	public int propKind;
	public int propValue;
	public int addPropValue;
	public int attributeGrade;
	public int exclusiveType;
	public int lockState;
	public short optionalSize;
	public byte[] optionalData;

	public SuccinctPropData()
	{
	}

	/// <summary>
	/// There are six int fields in the same order as Write, followed by the optional trailer.
	/// </summary>
	public void Read(MsgReader reader)
	{
		propKind = reader.readInt();
		propValue = reader.readInt();
		addPropValue = reader.readInt();
		attributeGrade = reader.readInt();
		exclusiveType = reader.readInt();
		lockState = reader.readInt();
		// A length of zero or less reads nothing, and optionalData keeps its previous value.
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(propKind);
		writer.writeInt(propValue);
		writer.writeInt(addPropValue);
		writer.writeInt(attributeGrade);
		writer.writeInt(exclusiveType);
		writer.writeInt(lockState);
		// A zero, null or mismatched trailer is written as length 0.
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
