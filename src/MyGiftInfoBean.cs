/// <summary>
/// Serializes a gift entry: giftRoleName as a UTF string, then itemType, itemId and itemCount, then
/// an optional byte block.
/// </summary>
public class MyGiftInfoBean
{
	public string giftRoleName;
	public int itemType;
	public int itemId;
	public int itemCount;
	public short optionalSize;
	public byte[] optionalData;

	public void Read(MsgReader reader)
	{
		this.giftRoleName = reader.readUTF();
		this.itemType = reader.readInt();
		this.itemId = reader.readInt();
		this.itemCount = reader.readInt();
		this.optionalSize = reader.readShort();
		if (optionalSize > 0) {
			this.optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeUTF(this.giftRoleName);
		writer.writeInt(this.itemType);
		writer.writeInt(this.itemId);
		writer.writeInt(this.itemCount);
		
		// The optional bytes go out only when optionalSize is non-zero and matches optionalData's
		// length; otherwise a zero length is written.
		if (this.optionalSize == 0 || this.optionalData == null || 
					 this.optionalData.Length != this.optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
