/// <summary>
/// Serializes a lottery reward as four ints (itemType, itemId, itemCount, isMessage) followed by an
/// optional byte block, reading and writing in the same order.
/// </summary>
public class LotteryRewardInfo
{
	public int itemType;
	public int itemId;
	public int itemCount;
	public int isMessage;
	public short optionalSize;
	public byte[] optionalData;

	public void Read(MsgReader reader)
	{
		this.itemType = reader.readInt();
		this.itemId = reader.readInt();
		this.itemCount = reader.readInt();
		this.isMessage = reader.readInt();
		// Read takes optionalSize at face value and fetches bytes only when it is above zero.
		this.optionalSize = reader.readShort();
		if (optionalSize > 0) {
			this.optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(this.itemType);
		writer.writeInt(this.itemId);
		writer.writeInt(this.itemCount);
		writer.writeInt(this.isMessage);
		
		if (this.optionalSize == 0 || this.optionalData == null || 
					 this.optionalData.Length != this.optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
