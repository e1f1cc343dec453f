/// <summary>
/// Serializes one buff entry from a PVP round: type, isMe and heroIndex as single bytes, buffId and
/// stackCount as ints, then an optional byte block.
/// </summary>
public class PVPBuffInfo
{
	public byte type;
	public byte isMe;
	public byte heroIndex;
	public int buffId;
	public int stackCount;
	public short optionalSize;
	public byte[] optionalData;

	public void Read(MsgReader reader)
	{
		this.type = reader.readByte();
		this.isMe = reader.readByte();
		this.heroIndex = reader.readByte();
		this.buffId = reader.readInt();
		this.stackCount = reader.readInt();
		this.optionalSize = reader.readShort();
		if (optionalSize > 0) {
			this.optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeByte(this.type);
		writer.writeByte(this.isMe);
		writer.writeByte(this.heroIndex);
		writer.writeInt(this.buffId);
		writer.writeInt(this.stackCount);
		
		// Buffs sit back to back in a round's list, so the length written here must match the
		// bytes that follow; a mismatched array yields a zero length and no bytes.
		if (this.optionalSize == 0 || this.optionalData == null || 
					 this.optionalData.Length != this.optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
