/// <summary>
/// Reads and writes a level paired with a one-byte status, then an optional length-prefixed byte
/// block.
/// </summary>
public class LvPreferential
{
	public int lv;
	public byte status;
	public short optionalSize;
	public byte[] optionalData;

	public void Read(MsgReader reader)
	{
		this.lv = reader.readInt();
		this.status = reader.readByte();
		this.optionalSize = reader.readShort();
		if (optionalSize > 0) {
			this.optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(this.lv);
		// status goes out as a single byte, matching the readByte call in Read.
		writer.writeByte(this.status);
		
		if (this.optionalSize == 0 || this.optionalData == null || 
					 this.optionalData.Length != this.optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
