/// <summary>
/// Holds a feedback int followed by the optional trailer. A zero or negative length read from the
/// stream leaves optionalData unread, and Write never emits bytes without a matching nonzero
/// length.
/// </summary>
public class GC_Send_WorldOut_Msg
{
	public int feedback;
	public short optionalSize;
	public byte[] optionalData;
	public GC_Send_WorldOut_Msg()
	{
	}
	public void Read(MsgReader reader)
	{
		this.feedback = reader.readInt();
		this.optionalSize = reader.readShort();
		if (this.optionalSize > 0)
		{
			this.optionalData = reader.readBytes(optionalSize);
		}
	}
	public void Write(MsgWriter writer)
	{
		writer.writeInt(this.feedback);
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
