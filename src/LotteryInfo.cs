/// <summary>
/// Serializes a lottery state record of id, leftTimes and freeCdTime plus an optional trailing byte
/// block; Write uses the same order as Read.
/// </summary>
public class LotteryInfo
{
	public int id;
	public int leftTimes;
	public long freeCdTime;
	public short optionalSize;
	public byte[] optionalData;

	public void Read(MsgReader reader)
	{
		this.id = reader.readInt();
		this.leftTimes = reader.readInt();
		this.freeCdTime = reader.readLong();
		// The block length comes first, and bytes follow only when it is positive, so zero or a
		// negative value leaves optionalData untouched.
		this.optionalSize = reader.readShort();
		if (optionalSize > 0) {
			this.optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(this.id);
		writer.writeInt(this.leftTimes);
		writer.writeLong(this.freeCdTime);
		
		if (this.optionalSize == 0 || this.optionalData == null || 
					 this.optionalData.Length != this.optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
