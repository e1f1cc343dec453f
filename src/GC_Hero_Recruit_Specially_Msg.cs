/// <summary>
/// Carries only an int feedback and the optional trailer; on Read a positive short length pulls
/// that many bytes into optionalData, and on Write a missing or mismatched array sends a zero
/// length.
/// </summary>
public class GC_Hero_Recruit_Specially_Msg
{
	public int feedback;
	public short optionalSize;
	public byte[] optionalData;
	
	
	public GC_Hero_Recruit_Specially_Msg()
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
