/// <summary>
/// Serializes one ornament: a long key, the itemId, lv, refinelv and exp ints, a long heroKey, then
/// an optional byte block. Read and Write share this exact order and these types.
/// </summary>
public class OrnamentsInfo
{
	public long key;
	public int itemId;
	public int lv;
	public int refinelv;
	public int exp;
	public long heroKey;
	public short optionalSize;
	public byte[] optionalData;

	public void Read(MsgReader reader)
	{
		this.key = reader.readLong();
		this.itemId = reader.readInt();
		this.lv = reader.readInt();
		this.refinelv = reader.readInt();
		this.exp = reader.readInt();
		// heroKey is the second long and comes after the four ints, so it is the last field read
		// and written before the optional block.
		this.heroKey = reader.readLong();
		this.optionalSize = reader.readShort();
		if (optionalSize > 0) {
			this.optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeLong(this.key);
		writer.writeInt(this.itemId);
		writer.writeInt(this.lv);
		writer.writeInt(this.refinelv);
		writer.writeInt(this.exp);
		writer.writeLong(this.heroKey);
		
		if (this.optionalSize == 0 || this.optionalData == null || 
					 this.optionalData.Length != this.optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
