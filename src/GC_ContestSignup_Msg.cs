/// <summary>
/// Encodes a feedback int, a teamNum int and an optional byte tail in fixed order. Write sends a
/// zero tail length unless the size matches the array length.
/// </summary>
public class GC_ContestSignup_Msg
{
	public int feedback;

	public int teamNum;

	public short optionalSize;

	public byte[] optionalData;

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		teamNum = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(teamNum);
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
		{
			writer.writeShort(0);
			return;
		}
		writer.writeShort(optionalSize);
		writer.writeBytes(optionalData);
	}
}
