/*
 * Moves a feedback int, an int-counted list of member detail entries and an optional byte tail
 * through the reader or writer in one fixed order.
 */
using System.Collections.Generic;

public class GC_Club_Fight_Member_Detail_Info_Msg
{
	public int feedback;

	public short optionalSize;

	public byte[] optionalData;

	public List<ClubFightMemberDetailInfo> ClubMemberInfo = new List<ClubFightMemberDetailInfo>();

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// Each entry is created empty, filled from the reader and appended, so the count read here
		// decides how many entries are consumed.
		int listCount = reader.readInt();
		for (int i = 0; i < listCount; i++)
		{
			ClubFightMemberDetailInfo clubFightMemberDetailInfo = new ClubFightMemberDetailInfo();
			clubFightMemberDetailInfo.Read(reader);
			ClubMemberInfo.Add(clubFightMemberDetailInfo);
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
		int count = ClubMemberInfo.Count;
		writer.writeInt(count);
		for (int i = 0; i < count; i++)
		{
			ClubMemberInfo[i].Write(writer);
		}
		// When the size and array length disagree, for example size 4 with a 6-byte array, only a
		// zero short is written.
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
