/// <summary>
/// Holds an int feedback, two int invitation fields and the string invitationnum, then the optional
/// trailer. The string is read with readUTF and written with writeUTF at the same position, so the
/// fields around it line up only if both sides keep this order.
/// </summary>
public class GC_Get_Share_Msg
{
	public int feedback;
	public int invitationcount;
	public int invitationstatus;
	public string invitationnum;
	public short optionalSize;
	public byte[] optionalData;
	
	
	public GC_Get_Share_Msg()
	{
	}
	
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		invitationcount = reader.readInt();
		invitationstatus = reader.readInt();
		invitationnum = reader.readUTF();
		this.optionalSize = reader.readShort();
		if (optionalSize > 0)
			optionalData = reader.readBytes(optionalSize);
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(invitationcount);
		writer.writeInt(invitationstatus);
		writer.writeUTF(invitationnum);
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
