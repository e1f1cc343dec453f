/// <summary>
/// Carries only an int feedback plus the optional trailer of a short length and that many bytes,
/// read and written in that order.
/// </summary>
public class GC_Get_SeckillReward_Msg
{
	public int feedback;
	public short optionalSize;
	public byte[] optionalData;
	
	
	public GC_Get_SeckillReward_Msg()
	{
	}
	
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		this.optionalSize = reader.readShort();
		if (optionalSize > 0)
			optionalData = reader.readBytes(optionalSize);
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		// A negative optionalSize can never equal an array length, so it always results in a
		// written zero.
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
		{
			writer.writeShort(0);
		} 
		else 
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
