/*
 * Encodes a feedback int, an integral int, a box id string, an int-counted list of daily task
 * entries and an optional byte tail. Read and Write must keep this field order in step.
 */
using System.Collections.Generic;

public class GC_DailyTask_List_Msg
{
	public int feedback;

	public int integral;

	public string boxids;

	public short optionalSize;

	public byte[] optionalData;

	public List<TaskDailyData> taskDailys_DatasList = new List<TaskDailyData>();

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		integral = reader.readInt();
		boxids = reader.readUTF();
		// The list count follows the string. Each task entry then reads its own fields from the
		// shared reader.
		int listCount = reader.readInt();
		for (int i = 0; i < listCount; i++)
		{
			TaskDailyData taskDailyData = new TaskDailyData();
			taskDailyData.Read(reader);
			taskDailys_DatasList.Add(taskDailyData);
		}
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(integral);
		writer.writeUTF(boxids);
		int count = taskDailys_DatasList.Count;
		writer.writeInt(count);
		for (int i = 0; i < count; i++)
		{
			taskDailys_DatasList[i].Write(writer);
		}
		// For example, optionalSize 3 with a 3-byte array writes 3 and the bytes. With a null
		// array only a zero short is written.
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
