/// <summary>
/// Only a feedback int and the optional short-length byte trailer travel in this message. Read and
/// Write use the same order, and Write replaces an inconsistent trailer with a zero length.
/// </summary>
public class GC_Share_Msg
{
	public int feedback;
	public short optionalSize;
	public byte[] optionalData;
	public GC_Share_Msg()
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
