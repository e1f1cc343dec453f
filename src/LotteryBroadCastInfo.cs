/// <summary>
/// Reads and writes one broadcast entry as msgId, roleName, msgTime and an optional byte block,
/// with Write following Read's field order.
/// </summary>
public class LotteryBroadCastInfo
{
	public int msgId;
	public string roleName;
	public long msgTime;
	public short optionalSize;
	public byte[] optionalData;

	public void Read(MsgReader reader)
	{
		this.msgId = reader.readInt();
		this.roleName = reader.readUTF();
		this.msgTime = reader.readLong();
		this.optionalSize = reader.readShort();
		if (optionalSize > 0) {
			this.optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(this.msgId);
		writer.writeUTF(this.roleName);
		writer.writeLong(this.msgTime);
		
		// A zero length is written unless optionalData is non-null with exactly optionalSize
		// bytes, so a mismatched array is not sent.
		if (this.optionalSize == 0 || this.optionalData == null || 
					 this.optionalData.Length != this.optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
