/// <summary>
/// Holds a long heroKey, an int newHeroId and an int feedback, then the optional trailer; feedback
/// comes third here, after heroKey and newHeroId, in both Read and Write.
/// </summary>
public class GC_Hero_Substitution_Info_Msg
{
	public long heroKey;
	public int newHeroId;
	public int feedback;
	public short optionalSize;
	public byte[] optionalData;
	
	
	public GC_Hero_Substitution_Info_Msg()
	{
	}
	
	public void Read(MsgReader reader)
	{
		heroKey = reader.readLong();
		newHeroId = reader.readInt();
		feedback = reader.readInt();
		this.optionalSize = reader.readShort();
		if (optionalSize > 0)
			optionalData = reader.readBytes(optionalSize);
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeLong(heroKey);
		writer.writeInt(newHeroId);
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
