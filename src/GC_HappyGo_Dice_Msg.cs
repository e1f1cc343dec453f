/// <summary>
/// Carries an int feedback, a single byte stepNum and an int gridId, then the optional trailer;
/// stepNum uses readByte and writeByte, so it occupies the byte-sized slot between the two ints on
/// both sides.
/// </summary>
public class GC_HappyGo_Dice_Msg
{
	public int feedback;
	public byte stepNum;
	public int gridId;
	public short optionalSize;
	public byte[] optionalData;
	
	
	public GC_HappyGo_Dice_Msg()
	{
	}
	
	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		stepNum = reader.readByte();
		gridId = reader.readInt();
		this.optionalSize = reader.readShort();
		if (optionalSize > 0)
			optionalData = reader.readBytes(optionalSize);
	}
	
	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeByte(stepNum);
		writer.writeInt(gridId);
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
