using System.Collections.Generic;

/// <summary>
/// A TaskInfoData record as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class TaskInfoData
{
	public int taskId;
	public int progress;
	public int state;
	public short optionalSize;
	public byte[] optionalData;

	public TaskInfoData()
	{
	}

	public void Read(MsgReader reader)
	{
		taskId = reader.readInt();
		progress = reader.readInt();
		state = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(taskId);
		writer.writeInt(progress);
		writer.writeInt(state);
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
