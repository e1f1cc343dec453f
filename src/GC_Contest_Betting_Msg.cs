/// <summary>
/// Reads and writes a feedback int, a bettingCount int, a nested betting record that handles its
/// own fields, and an optional byte tail. Both methods use this order.
/// </summary>
public class GC_Contest_Betting_Msg
{
	public int feedback;

	public int bettingCount;

	public short optionalSize;

	public byte[] optionalData;

	public ContestBetting betting = new ContestBetting();

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		bettingCount = reader.readInt();
		betting.Read(reader);
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(bettingCount);
		betting.Write(writer);
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
		{
			writer.writeShort(0);
			return;
		}
		writer.writeShort(optionalSize);
		writer.writeBytes(optionalData);
	}
}
