/// <summary>
/// Reads and writes an activity id, a start and an end long, and a jump string, then an optional
/// byte trailer, using one field order in both directions.
/// </summary>
public class GC_Show_GodGamblingDetail_Msg
{

	public int feedback;
	public int activityId;
	public long startTime;
	public long endTime;
	public string jumpTo;
	public short optionalSize;
	public byte[] optionalData;

	public GC_Show_GodGamblingDetail_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		activityId = reader.readInt();
		startTime = reader.readLong();
		endTime = reader.readLong();
		jumpTo = reader.readUTF();
		// A zero or negative size leaves optionalData unchanged.
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(activityId);
		writer.writeLong(startTime);
		writer.writeLong(endTime);
		writer.writeUTF(jumpTo);
		// Unless optionalData is non-null and exactly optionalSize bytes long, only a zero size is
		// written.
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
