/// <summary>
/// Dice roll reply codec: feedback, dice and treasure ints, then the long lastTime and the optional
/// trailer, in the same order in Read and Write.
/// </summary>
public class GC_Play_Dice_Msg
{
	//反馈
	public int feedback;//0成功，1骰子不足
	//骰子
	public int dice;
	//是否中宝，0否，1是
	public int treasure;
	//刷新时间 
	public long lastTime;

	public short optionalSize;
	public byte[] optionalData;
	public void Read (MsgReader reader)
	{
		feedback = reader.readInt();
		dice = reader.readInt();
		treasure = reader.readInt();
		// lastTime is read as a long right after the three ints, matching writeLong in Write.
		lastTime = reader.readLong();
 
		optionalSize = reader.readShort ();
		if (optionalSize > 0) {
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write (MsgWriter writer)
	{
		writer.writeInt (feedback);
		writer.writeInt (dice);
		writer.writeInt (treasure);
		writer.writeLong (lastTime);
 
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize) {
			writer.writeShort (0);
		} else {
			writer.writeShort (optionalSize);
			writer.writeBytes (optionalData);
		}
	}
}
