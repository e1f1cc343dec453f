/// <summary>
/// Serializes a mineId and status pair as two ints, then an optional length-prefixed byte block.
/// </summary>
public class MyMineInfo
{
	public int mineId;
	public int status;
	public short optionalSize;
	public byte[] optionalData;

	public void Read(MsgReader reader)
	{
		this.mineId = reader.readInt();
		this.status = reader.readInt();
		this.optionalSize = reader.readShort();
		if (optionalSize > 0) {
			this.optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(this.mineId);
		writer.writeInt(this.status);
		
		// An array whose length differs from optionalSize is replaced by a zero length on output.
		if (this.optionalSize == 0 || this.optionalData == null || 
					 this.optionalData.Length != this.optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
