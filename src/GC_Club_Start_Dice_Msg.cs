/// <summary>
/// Carries a feedback int, three int fields and an optional byte tail, written and read in the same
/// order. A null, empty or mismatched tail is sent as a zero length.
/// </summary>
public class GC_Club_Start_Dice_Msg
{
	public int feedback;

	public int gameStatus;

	public int gameTimes;

	public int imageCount;

	public short optionalSize;

	public byte[] optionalData;

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		gameStatus = reader.readInt();
		gameTimes = reader.readInt();
		imageCount = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(gameStatus);
		writer.writeInt(gameTimes);
		writer.writeInt(imageCount);
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
		{
			writer.writeShort(0);
			return;
		}
		writer.writeShort(optionalSize);
		writer.writeBytes(optionalData);
	}
}
