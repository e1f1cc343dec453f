/// <summary>
/// A gift row of a resident activity as it travels inside messages: its fields in wire order, then
/// the optional trailer.
/// </summary>
public class ActivityGiftBean
{
	public int id;
	public int status;
	public int getBugTimes;
	public long surplusTime;
	public short optionalSize;
	public byte[] optionalData;

	public ActivityGiftBean()
	{
	}

	public void Read(MsgReader reader)
	{
		id = reader.readInt();
		status = reader.readInt();
		getBugTimes = reader.readInt();
		surplusTime = reader.readLong();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(id);
		writer.writeInt(status);
		writer.writeInt(getBugTimes);
		writer.writeLong(surplusTime);
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
		{
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(optionalSize);
			writer.writeBytes(optionalData);
		}
	}
}
