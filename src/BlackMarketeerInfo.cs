using System.Collections.Generic;

/// <summary>
/// A BlackMarketeerInfo record as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class BlackMarketeerInfo
{
	public int shopId;
	public int isBuy;
	public short optionalSize;
	public byte[] optionalData;

	public BlackMarketeerInfo()
	{
	}

	public void Read(MsgReader reader)
	{
		shopId = reader.readInt();
		isBuy = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(shopId);
		writer.writeInt(isBuy);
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
