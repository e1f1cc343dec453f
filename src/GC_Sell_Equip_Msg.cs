/// <summary>
/// Carries a feedback int and the optional trailer; Read consumes trailer bytes only for a positive
/// short length, and Write sends length 0 unless optionalData matches optionalSize exactly.
/// </summary>
public class GC_Sell_Equip_Msg
{
	public int feedback;
	public short optionalSize;
	public byte[] optionalData;
	public GC_Sell_Equip_Msg()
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
