/// <summary>
/// Serializes a feedback int, a long rolekey and an optional byte tail in fixed order. Write
/// replaces a null, empty or size-mismatched tail with a zero short length.
/// </summary>
public class GC_Club_Help_Hero_Delete_Msg
{
	public int feedback;

	public long rolekey;

	public short optionalSize;

	public byte[] optionalData;

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		rolekey = reader.readLong();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeLong(rolekey);
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
		{
			writer.writeShort(0);
			return;
		}
		writer.writeShort(optionalSize);
		writer.writeBytes(optionalData);
	}
}
