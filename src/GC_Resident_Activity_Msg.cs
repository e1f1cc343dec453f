using System.Collections.Generic;

/// <summary>
/// Reply Resident_Activity: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Resident_Activity_Msg
{
	public int feedback;
	public int activityId;
	public long startTime;
	public long endTime;
	public List<int> activityGiftBeanList = new List<int>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_Resident_Activity_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		activityId = reader.readInt();
		startTime = reader.readLong();
		endTime = reader.readLong();
		int activityGiftBeanList_length = reader.readInt();
		for (int i_activityGiftBeanList = 0; i_activityGiftBeanList < activityGiftBeanList_length; i_activityGiftBeanList++)
		{
			int v_activityGiftBeanList = default(int);
			v_activityGiftBeanList = reader.readInt();
			activityGiftBeanList.Add(v_activityGiftBeanList);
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
		writer.writeInt(activityId);
		writer.writeLong(startTime);
		writer.writeLong(endTime);
		writer.writeInt(activityGiftBeanList.Count);
		for (int i_activityGiftBeanList = 0; i_activityGiftBeanList < activityGiftBeanList.Count; i_activityGiftBeanList++)
		{
			writer.writeInt(activityGiftBeanList[i_activityGiftBeanList]);
		}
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
