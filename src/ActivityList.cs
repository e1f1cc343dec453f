/*
 * Holds one activity entry and moves it to and from the wire: Read and Write handle the same
 * fields in the same order, so any field added to one must go in the same place in the other.
 */
using System.Collections.Generic;

/// <summary>
/// A ActivityList record as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class ActivityList
{
	public string activityNotice = string.Empty;
	public int activityId;
	public string activityPic = string.Empty;
	public string activityName = string.Empty;
	public long endTime;
	public int isHot;
	public int type;
	public int activityType;
	public int modelType;
	public int operType;
	public int activityKind;
	public short optionalSize;
	public byte[] optionalData;

	public ActivityList()
	{
	}

	public void Read(MsgReader reader)
	{
		activityNotice = reader.readUTF();
		activityId = reader.readInt();
		activityPic = reader.readUTF();
		activityName = reader.readUTF();
		endTime = reader.readLong();
		isHot = reader.readInt();
		type = reader.readInt();
		activityType = reader.readInt();
		modelType = reader.readInt();
		operType = reader.readInt();
		activityKind = reader.readInt();
		optionalSize = reader.readShort();
		// A size of 0 or less reads no trailer bytes and leaves optionalData as it was, null on a
		// new object.
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeUTF(activityNotice);
		writer.writeInt(activityId);
		writer.writeUTF(activityPic);
		writer.writeUTF(activityName);
		writer.writeLong(endTime);
		writer.writeInt(isHot);
		writer.writeInt(type);
		writer.writeInt(activityType);
		writer.writeInt(modelType);
		writer.writeInt(operType);
		writer.writeInt(activityKind);
		// If optionalData is missing or its length disagrees with optionalSize, only a zero size
		// is written, so the trailer is dropped rather than sent with a wrong length.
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
