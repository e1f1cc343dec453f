/// <summary>
/// Carries feedback and box_state as two ints followed by the optional trailer. The trailer's short
/// length is written as 0 unless optionalSize is nonzero and equals the length of a non-null
/// optionalData.
/// </summary>
public class GC_Show_Activity_Box_Msg
{
	public int feedback;
	public int box_state;
	public short optionalSize;
	public byte[] optionalData;
	public GC_Show_Activity_Box_Msg()
	{
	}
	public void Read(MsgReader reader)
	{
		this.feedback = reader.readInt();
		this.box_state = reader.readInt();
		this.optionalSize = reader.readShort();
		if (this.optionalSize > 0)
		{
			this.optionalData = reader.readBytes(optionalSize);
		}
	}
	public void Write(MsgWriter writer)
	{
		writer.writeInt(this.feedback);
		writer.writeInt(this.box_state);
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
