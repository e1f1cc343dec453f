/// <summary>
/// Reads and writes a feedback int, an integral int, a string of box ids and an optional byte tail,
/// in the same order. The tail is emitted only when its size is nonzero and matches the array.
/// </summary>
public class GC_DailyTask_Integration_Msg
{
	public int feedback;

	public int integral;

	public string boxids;

	public short optionalSize;

	public byte[] optionalData;

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		integral = reader.readInt();
		boxids = reader.readUTF();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(integral);
		writer.writeUTF(boxids);
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
		{
			writer.writeShort(0);
			return;
		}
		writer.writeShort(optionalSize);
		writer.writeBytes(optionalData);
	}
}
