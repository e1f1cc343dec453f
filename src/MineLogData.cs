/// <summary>
/// Reads and writes one mine log entry: videoId and handelUid as longs, handelName and eventName as
/// UTF strings, nine ints from type to oneHour, then an optional byte block. Position alone
/// identifies each value, so Read and Write must keep this exact sequence; adding a field to only
/// one of them misaligns everything after it, including the length of the optional block.
/// </summary>
public class MineLogData
{
	public long videoId;
	public long handelUid;
	public string handelName;
	public string eventName;
	public int type;
	public int status;
	public int result;
	public int mineId;
	public int income;
	public int loot;
	public int ownTime;
	public int createTime;
	public int oneHour;
	public short optionalSize;
	public byte[] optionalData;

	public void Read(MsgReader reader)
	{
		this.videoId = reader.readLong();
		this.handelUid = reader.readLong();
		this.handelName = reader.readUTF();
		this.eventName = reader.readUTF();
		this.type = reader.readInt();
		this.status = reader.readInt();
		this.result = reader.readInt();
		this.mineId = reader.readInt();
		this.income = reader.readInt();
		this.loot = reader.readInt();
		this.ownTime = reader.readInt();
		this.createTime = reader.readInt();
		this.oneHour = reader.readInt();
		// A length of zero or less skips the byte read, leaving optionalData as it was before this
		// call.
		this.optionalSize = reader.readShort();
		if (optionalSize > 0) {
			this.optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeLong(this.videoId);
		writer.writeLong(this.handelUid);
		writer.writeUTF(this.handelName);
		writer.writeUTF(this.eventName);
		writer.writeInt(this.type);
		writer.writeInt(this.status);
		writer.writeInt(this.result);
		writer.writeInt(this.mineId);
		writer.writeInt(this.income);
		writer.writeInt(this.loot);
		writer.writeInt(this.ownTime);
		writer.writeInt(this.createTime);
		writer.writeInt(this.oneHour);
		
		if (this.optionalSize == 0 || this.optionalData == null || 
					 this.optionalData.Length != this.optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
