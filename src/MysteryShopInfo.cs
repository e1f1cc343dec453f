/// <summary>
/// Reads and writes a shopId and isBuy pair, both ints, then an optional byte block, in matching
/// order.
/// </summary>
public class MysteryShopInfo
{
	public int shopId;
	public int isBuy;
	public short optionalSize;
	public byte[] optionalData;

	public void Read(MsgReader reader)
	{
		this.shopId = reader.readInt();
		this.isBuy = reader.readInt();
		// Bytes follow only when this length is positive; otherwise nothing more is read.
		this.optionalSize = reader.readShort();
		if (optionalSize > 0) {
			this.optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(this.shopId);
		writer.writeInt(this.isBuy);
		
		if (this.optionalSize == 0 || this.optionalData == null || 
					 this.optionalData.Length != this.optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
