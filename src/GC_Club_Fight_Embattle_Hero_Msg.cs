/// <summary>
/// Carries only a feedback int and an optional byte tail with a short length prefix. Write sends a
/// zero length unless the size is nonzero and matches the array length.
/// </summary>
public class GC_Club_Fight_Embattle_Hero_Msg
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
