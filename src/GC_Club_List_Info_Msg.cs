/*
 * Serializes a feedback int, a short page number, an int-counted list of club entries and an
 * optional byte tail, with Read mirroring Write.
 */
using System.Collections.Generic;

public class GC_Club_List_Info_Msg
{
	public int feedback;

	public short page;

	public short optionalSize;

	public byte[] optionalData;

	public List<ClubInfoBean> clubList = new List<ClubInfoBean>();

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// page is a two-byte short, unlike the four-byte int counts around it. Changing its type
		// would shift every later field.
		page = reader.readShort();
		int listCount = reader.readInt();
		for (int i = 0; i < listCount; i++)
		{
			ClubInfoBean clubInfoBean = new ClubInfoBean();
			clubInfoBean.Read(reader);
			clubList.Add(clubInfoBean);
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
		writer.writeShort(page);
		int count = clubList.Count;
		writer.writeInt(count);
		for (int i = 0; i < count; i++)
		{
			clubList[i].Write(writer);
		}
		// An empty, null or size-mismatched tail is written as a zero length only.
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
