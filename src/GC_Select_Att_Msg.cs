/// <summary>
/// Carries a single feedback int followed by an optional trailer: Read takes a short length and
/// that many bytes only when it is positive, and Write emits length 0 unless optionalData exists
/// and its length equals optionalSize.
/// </summary>
public class GC_Select_Att_Msg
{
	public int feedback;
	public short optionalSize;
	public byte[] optionalData;
	public GC_Select_Att_Msg()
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
