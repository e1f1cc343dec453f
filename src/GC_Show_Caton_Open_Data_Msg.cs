/// <summary>
/// Encodes feedback, recharge and cost as three consecutive ints followed by the optional trailer.
/// Read consumes trailer bytes only for a positive short length, and Write writes length 0 unless
/// optionalData is non-null and exactly optionalSize long.
/// </summary>
public class GC_Show_Caton_Open_Data_Msg
{
	public int feedback;
	public int recharge;
	public int cost;
	public short optionalSize;
	public byte[] optionalData;
	public GC_Show_Caton_Open_Data_Msg()
	{
	}
	public void Read(MsgReader reader)
	{
		this.feedback = reader.readInt();
		this.recharge = reader.readInt();
		this.cost = reader.readInt();
		this.optionalSize = reader.readShort();
		if (this.optionalSize > 0)
		{
			this.optionalData = reader.readBytes(optionalSize);
		}
	}
	public void Write(MsgWriter writer)
	{
		writer.writeInt(this.feedback);
		writer.writeInt(this.recharge);
		writer.writeInt(this.cost);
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
