/// <summary>
/// Serializes one mall item entry as seven ints followed by an optional byte block. Read and Write
/// handle the ints in the same fixed order, shopId through discount, so reordering one method
/// without the other makes every later value decode into the wrong field.
/// </summary>
public class MallInfo
{
	public int shopId;
	public int mallType;
	public int buyCount;
	public int incrementBuyCount;
	public int isHotSale;
	public int isDiscount;
	public int discount;
	public short optionalSize;
	public byte[] optionalData;

	public void Read(MsgReader reader)
	{
		this.shopId = reader.readInt();
		this.mallType = reader.readInt();
		this.buyCount = reader.readInt();
		this.incrementBuyCount = reader.readInt();
		this.isHotSale = reader.readInt();
		this.isDiscount = reader.readInt();
		this.discount = reader.readInt();
		this.optionalSize = reader.readShort();
		if (optionalSize > 0) {
			this.optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(this.shopId);
		writer.writeInt(this.mallType);
		writer.writeInt(this.buyCount);
		writer.writeInt(this.incrementBuyCount);
		writer.writeInt(this.isHotSale);
		writer.writeInt(this.isDiscount);
		writer.writeInt(this.discount);
		
		// Any mismatch between optionalSize and the array length sends a zero length instead of
		// the bytes.
		if (this.optionalSize == 0 || this.optionalData == null || 
					 this.optionalData.Length != this.optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
