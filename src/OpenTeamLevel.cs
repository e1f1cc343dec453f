/// <summary>
/// Serializes a type and level pair of ints, then an optional byte block, in the same order on read
/// and write.
/// </summary>
public class OpenTeamLevel
{
	public int type;
	public int level;
	public short optionalSize;
	public byte[] optionalData;

	public void Read(MsgReader reader)
	{
		this.type = reader.readInt();
		this.level = reader.readInt();
		// A positive length makes Read consume that many trailing bytes.
		this.optionalSize = reader.readShort();
		if (optionalSize > 0) {
			this.optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(this.type);
		writer.writeInt(this.level);
		
		if (this.optionalSize == 0 || this.optionalData == null || 
					 this.optionalData.Length != this.optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
