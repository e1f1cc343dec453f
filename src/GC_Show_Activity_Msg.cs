/*
 * Decodes and encodes a list of ActivityList entries behind a feedback int. The list is prefixed
 * by an int count, each entry reads and writes its own fields, and an optional byte trailer
 * follows.
 */
using System.Collections.Generic;
public class GC_Show_Activity_Msg
{
	public int feedback;
	public List<ActivityList> activityList = new List<ActivityList>();
	public short optionalSize;
	public byte[] optionalData;
	public GC_Show_Activity_Msg()
	{
	}
	public void Read(MsgReader reader)
	{
		this.feedback = reader.readInt();
		// Read appends to the list created with the message and never clears it, so a second Read
		// on the same instance adds to the earlier entries.
		int listCount = reader.readInt();
		for (int i = 0; i < listCount; i++)
		{
			ActivityList activityList = new ActivityList();
			activityList.Read(reader);
			this.activityList.Add(activityList);
		}
		this.optionalSize = reader.readShort();
		if (this.optionalSize > 0)
		{
			this.optionalData = reader.readBytes(optionalSize);
		}
	}
	public void Write(MsgWriter writer)
	{
		writer.writeInt(this.feedback);
		int count = this.activityList.Count;
		writer.writeInt(count);
		for (int i = 0; i < count; i++)
		{
			this.activityList[i].Write(writer);
		}
		if (this.optionalSize == 0 || this.optionalData == null || this.optionalData.Length != optionalSize)
		{
			writer.writeShort(0);
		}
		else
		{
			writer.writeShort(this.optionalSize);
			writer.writeBytes(this.optionalData);
		}
	}
}
