/// <summary>
/// Moves an int feedback followed by the optional trailer, a short length and that many bytes, with
/// Read and Write keeping that order; on Write a mismatched length is replaced by zero.
/// </summary>
public class GC_Give_ShareReward_Msg
{
	public int feedback;
	public short optionalSize;
	public byte[] optionalData;
	
	
	public GC_Give_ShareReward_Msg()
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
