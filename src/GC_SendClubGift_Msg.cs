/// <summary>
/// Serializes feedback and sendTimes as consecutive ints, then the optional trailer. With
/// optionalSize 2 and a two-byte array, Write emits the ints, the short 2 and both bytes; otherwise
/// it emits the ints and a short 0.
/// </summary>
public class GC_SendClubGift_Msg
{
	public int feedback;
	public int sendTimes;
	public short optionalSize;
	public byte[] optionalData;
	public GC_SendClubGift_Msg()
	{
	}
	public void Read(MsgReader reader)
	{
		this.feedback = reader.readInt();
		this.sendTimes = reader.readInt();
		this.optionalSize = reader.readShort();
		if (this.optionalSize > 0)
		{
			this.optionalData = reader.readBytes(optionalSize);
		}
	}
	public void Write(MsgWriter writer)
	{
		writer.writeInt(this.feedback);
		writer.writeInt(this.sendTimes);
		if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != optionalSize)
		{
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(this.optionalSize);
			writer.writeBytes(this.optionalData);
		}
	}
}
