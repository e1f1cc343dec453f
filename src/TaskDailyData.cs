using System.Collections.Generic;

/// <summary>
/// A TaskDailyData record as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class TaskDailyData
{
	public int taskId;
	public int isgain;
	public int count;
	public short optionalSize;
	public byte[] optionalData;

	public TaskDailyData()
	{
	}

	public void Read(MsgReader reader)
	{
		taskId = reader.readInt();
		isgain = reader.readInt();
		count = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(taskId);
		writer.writeInt(isgain);
		writer.writeInt(count);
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
