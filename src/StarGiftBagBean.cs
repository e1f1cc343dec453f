using System.Collections.Generic;

/// <summary>
/// A star gift bag of the red packet activity as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class StarGiftBagBean
{
	public int itemId;
	public int picId;
	public int status;
	public int time;
	public short optionalSize;
	public byte[] optionalData;

	public StarGiftBagBean()
	{
	}

	public void Read(MsgReader reader)
	{
		itemId = reader.readInt();
		picId = reader.readInt();
		status = reader.readInt();
		time = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(itemId);
		writer.writeInt(picId);
		writer.writeInt(status);
		writer.writeInt(time);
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
