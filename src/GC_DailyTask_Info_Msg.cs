/// <summary>
/// Encodes a feedback int, three int task fields and an optional byte tail, in identical order for
/// Read and Write. A tail whose size differs from its array length is written as zero.
/// </summary>
public class GC_DailyTask_Info_Msg
{
	public int feedback;

	public int taskId;

	public int count;

	public int isgain;

	public short optionalSize;

	public byte[] optionalData;

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		taskId = reader.readInt();
		count = reader.readInt();
		isgain = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(taskId);
		writer.writeInt(count);
		writer.writeInt(isgain);
		if (optionalSize == 0 || optionalData == null || optionalData.Length != optionalSize)
		{
			writer.writeShort(0);
			return;
		}
		writer.writeShort(optionalSize);
		writer.writeBytes(optionalData);
	}
}
