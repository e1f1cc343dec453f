/*
 * Encodes a feedback int, an int-counted list of club member entries and an optional byte tail.
 * Read and Write keep the same field sequence.
 */
using System.Collections.Generic;

public class GC_Club_Fight_Member_Star_Info_Msg
{
	public int feedback;

	public short optionalSize;

	public byte[] optionalData;

	public List<ClubMemberInfoBean> clubMemberList = new List<ClubMemberInfoBean>();

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// Each member entry reads its own fields from the shared reader in turn.
		int listCount = reader.readInt();
		for (int i = 0; i < listCount; i++)
		{
			ClubMemberInfoBean clubMemberInfoBean = new ClubMemberInfoBean();
			clubMemberInfoBean.Read(reader);
			clubMemberList.Add(clubMemberInfoBean);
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
		int count = clubMemberList.Count;
		writer.writeInt(count);
		for (int i = 0; i < count; i++)
		{
			clubMemberList[i].Write(writer);
		}
		// A mismatched or empty tail is replaced by a zero length, which Read treats as no tail.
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
