/// <summary>
/// Pairs an int feedback and an int scoreId with an optional trailer; Write sends the trailer only
/// when optionalSize is nonzero and equals optionalData's length, else a lone zero, so size 5 with
/// a 4-byte array sends 0.
/// </summary>
public class GC_Get_Score_Reward_Msg
{
	public int feedback;
	public int scoreId;
	public short optionalSize;
	public byte[] optionalData;
	
	
	public GC_Get_Score_Reward_Msg()
	{
	}
	
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		scoreId = reader.readInt();
		this.optionalSize = reader.readShort();
		if (optionalSize > 0)
			optionalData = reader.readBytes(optionalSize);
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(scoreId);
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
