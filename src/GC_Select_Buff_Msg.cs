/// <summary>
/// Serializes feedback and buffId as two ints in that order, then an optional trailer whose short
/// length is written as 0 when optionalSize is zero or negative, optionalData is null, or the array
/// length differs.
/// </summary>
public class GC_Select_Buff_Msg
{
	public int feedback;
	public int buffId;
	public short optionalSize;
	public byte[] optionalData;
	public GC_Select_Buff_Msg()
	{
	}
	public void Read(MsgReader reader)
	{
		this.feedback = reader.readInt();
		this.buffId = reader.readInt();
		this.optionalSize = reader.readShort();
		if (this.optionalSize > 0)
		{
			this.optionalData = reader.readBytes(optionalSize);
		}
	}
	public void Write(MsgWriter writer)
	{
		writer.writeInt(this.feedback);
		writer.writeInt(this.buffId);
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
