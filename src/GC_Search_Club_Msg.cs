/*
 * Decodes and encodes a club search reply: a feedback int, a count-prefixed list of ClubInfoBean
 * entries that each read and write their own fields, then an optional byte trailer. Read and Write
 * must keep the same field order, because fields are placed by position with no tags.
 */
using System.Collections.Generic;
public class GC_Search_Club_Msg
{
	public int feedback;
	public List<ClubInfoBean> clubList = new List<ClubInfoBean>();
	public short optionalSize;
	public byte[] optionalData;
	public GC_Search_Club_Msg()
	{
	}
	public void Read(MsgReader reader)
	{
		this.feedback = reader.readInt();
		int listCount = reader.readInt();
		for (int i = 0; i < listCount; i++)
		{
			ClubInfoBean clubInfoBean = new ClubInfoBean();
			clubInfoBean.Read(reader);
			this.clubList.Add(clubInfoBean);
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
		int count = this.clubList.Count;
		writer.writeInt(count);
		for (int i = 0; i < count; i++)
		{
			this.clubList[i].Write(writer);
		}
		// A zero, missing or mismatched trailer is written as length 0 with no bytes following.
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
