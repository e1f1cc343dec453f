/// <summary>
/// Serializes a month card record of rechargeId, status and leftDays, followed by an optional byte
/// block, in the same order for Read and Write.
/// </summary>
public class MonthCardInfo
{
	public int rechargeId;
	public int status;
	public int leftDays;
	public short optionalSize;
	public byte[] optionalData;

	public void Read(MsgReader reader)
	{
		this.rechargeId = reader.readInt();
		this.status = reader.readInt();
		this.leftDays = reader.readInt();
		this.optionalSize = reader.readShort();
		if (optionalSize > 0) {
			this.optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(this.rechargeId);
		writer.writeInt(this.status);
		writer.writeInt(this.leftDays);
		
		// For optionalSize 2 with a 3-byte array, only a zero length is written.
		if (this.optionalSize == 0 || this.optionalData == null || 
					 this.optionalData.Length != this.optionalSize) {
			writer.writeShort(0);
		} else {
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
