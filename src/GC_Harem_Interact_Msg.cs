/// <summary>
/// Uses the same layout as GC_Harem_Award_Msg, an int feedback, one Harem and the optional trailer,
/// read and written in that order; the trailer is written only when optionalSize is nonzero and
/// matches optionalData's length.
/// </summary>
public class GC_Harem_Interact_Msg
{
	public int feedback;
	public Harem harems = new Harem();
	public short optionalSize;
	public byte[] optionalData;
	
	
	public GC_Harem_Interact_Msg()
	{
	}
	
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		harems.Read(reader);
		this.optionalSize = reader.readShort();
		if (optionalSize > 0)
			optionalData = reader.readBytes(optionalSize);
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		harems.Write(writer);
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
