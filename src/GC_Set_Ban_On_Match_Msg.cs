/// <summary>
/// Reads and writes a feedback int, then the optional trailer. The trailer bytes are sent only when
/// optionalData is non-null and exactly optionalSize long; any other state is encoded as length 0.
/// </summary>
public class GC_Set_Ban_On_Match_Msg
{
	public int feedback;
	public short optionalSize;
	public byte[] optionalData;
	public GC_Set_Ban_On_Match_Msg()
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
