/// <summary>
/// Holds an int feedback, one Pet and an optional byte trailer; Read fills them from a MsgReader in
/// the same order Write emits them, with the Pet reading and writing its own fields in between.
/// </summary>
public class GC_Get_PetList_Msg
{
	public int feedback;
	public Pet pet = new Pet();
	public short optionalSize;
	public byte[] optionalData;
	
	
	public GC_Get_PetList_Msg()
	{
	}
	
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		pet.Read(reader);
		this.optionalSize = reader.readShort();
		if (optionalSize > 0)
			optionalData = reader.readBytes(optionalSize);
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		pet.Write(writer);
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
