/// <summary>
/// Reads and writes a feedback int, an itemId int and an optional byte tail in that order. A tail
/// whose size disagrees with its array is sent as a zero length.
/// </summary>
public class GC_Compose_BagInfo_Msg
{
	public int feedback;

	public int itemId;

	public short optionalSize;

	public byte[] optionalData;

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		itemId = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(itemId);
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
		{
			writer.writeShort(0);
			return;
		}
		writer.writeShort(optionalSize);
		writer.writeBytes(optionalData);
	}
}
