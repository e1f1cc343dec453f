/*
 * Reads and writes the Resident_Activity reply: int feedback, int activityId, long startTime and
 * endTime, an int-counted list of ActivityGiftBean items, then a short-sized optional trailer.
 * Read and Write must keep the same field order, since nothing on the wire marks where one field
 * ends and the next begins.
 */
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
	public List<ActivityGiftBean> activityGiftBeanList = new List<ActivityGiftBean>();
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
		// A count of zero or less skips the loop. Each decoded item is appended to the list, which
		// starts empty on a new instance.
		int activityGiftBeanList_length = reader.readInt();
		for (int i_activityGiftBeanList = 0; i_activityGiftBeanList < activityGiftBeanList_length; i_activityGiftBeanList++)
		{
			ActivityGiftBean v_activityGiftBeanList;
			v_activityGiftBeanList = new ActivityGiftBean();
			v_activityGiftBeanList.Read(reader);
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
			activityGiftBeanList[i_activityGiftBeanList].Write(writer);
		}
		// The bytes go out only when optionalSize is nonzero and equals optionalData's length.
		// Otherwise a lone 0 size is written.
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
