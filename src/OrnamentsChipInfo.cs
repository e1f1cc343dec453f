/// <summary>
/// Reads and writes a chip entry as a long key, then code and count ints, then an optional byte
/// block.
/// </summary>
public class OrnamentsChipInfo
{
	public long key;
	public int code;
	public int count;
	public short optionalSize;
	public byte[] optionalData;

	public void Read(MsgReader reader)
	{
		this.key = reader.readLong();
		this.code = reader.readInt();
		this.count = reader.readInt();
		this.optionalSize = reader.readShort();
		if (optionalSize > 0) {
			this.optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		// key is a long on the wire and must be written with writeLong to match Read.
		writer.writeLong(this.key);
		writer.writeInt(this.code);
		writer.writeInt(this.count);
		
		if (this.optionalSize == 0 || this.optionalData == null || 
					 this.optionalData.Length != this.optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
