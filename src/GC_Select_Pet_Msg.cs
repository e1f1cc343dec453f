/// <summary>
/// Holds only a feedback int plus the optional trailer; for example, optionalSize 4 with a 3-byte
/// array is written as length 0, while a 4-byte array is written as 4 followed by those bytes.
/// </summary>
public class GC_Select_Pet_Msg
{
	public int feedback;
	public short optionalSize;
	public byte[] optionalData;
	public GC_Select_Pet_Msg()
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
