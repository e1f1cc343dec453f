using System.Collections.Generic;

/// <summary>
/// A SubCustomsCountData record as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class SubCustomsCountData
{
	public int surplusFightCount;
	public int surplusBuyCount;
	public int customsId;
	public int isFirst;
	public short optionalSize;
	public byte[] optionalData;

	public SubCustomsCountData()
	{
	}

	public void Read(MsgReader reader)
	{
		surplusFightCount = reader.readInt();
		surplusBuyCount = reader.readInt();
		customsId = reader.readInt();
		isFirst = reader.readInt();
		// A length of zero or less reads no bytes and leaves optionalData as it was.
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(surplusFightCount);
		writer.writeInt(surplusBuyCount);
		writer.writeInt(customsId);
		writer.writeInt(isFirst);
		// The bytes are written only when optionalSize is nonzero and equals the array length.
		// Otherwise length 0 is sent.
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
