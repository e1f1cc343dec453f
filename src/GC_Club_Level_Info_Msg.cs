/// <summary>
/// Encodes a feedback int followed by three int levels, then an optional byte tail. Read and Write
/// use the same order. Write sends a zero tail length unless the size is nonzero and matches the
/// array length.
/// </summary>
public class GC_Club_Level_Info_Msg
{
	public int feedback;

	public int openLevel;

	public int activeLevel;

	public int selectLevel;

	public short optionalSize;

	public byte[] optionalData;

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		openLevel = reader.readInt();
		activeLevel = reader.readInt();
		selectLevel = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(openLevel);
		writer.writeInt(activeLevel);
		writer.writeInt(selectLevel);
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
		{
			writer.writeShort(0);
			return;
		}
		writer.writeShort(optionalSize);
		writer.writeBytes(optionalData);
	}
}
