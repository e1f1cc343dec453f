using System.Collections.Generic;

/// <summary>
/// A SpecialPriceShopInfo record as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class SpecialPriceShopInfo
{
	public int shopId;
	public int isBuy;
	public int count;
	public int tmpl;
	public short optionalSize;
	public byte[] optionalData;

	public SpecialPriceShopInfo()
	{
	}

	public void Read(MsgReader reader)
	{
		shopId = reader.readInt();
		isBuy = reader.readInt();
		count = reader.readInt();
		tmpl = reader.readInt();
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
		writer.writeInt(count);
		writer.writeInt(tmpl);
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
