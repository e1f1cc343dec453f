/// <summary>
/// Holds a feedback int and an optional byte tail. Read reads bytes only for a positive short
/// length. Write sends them only when the size matches the array length.
/// </summary>
public class GC_Complete_Questionnaire_Msg
{
	public int feedback;

	public short optionalSize;

	public byte[] optionalData;

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
		{
			writer.writeShort(0);
			return;
		}
		writer.writeShort(optionalSize);
		writer.writeBytes(optionalData);
	}
}
