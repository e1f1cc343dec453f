/*
 * Reads and writes a feedback int, an int-counted list of member entries and an optional byte tail
 * with a short length prefix. Both methods follow the same order.
 */
using System.Collections.Generic;

public class GC_Club_Fight_Member_Info_Msg
{
	public int feedback;

	public short optionalSize;

	public byte[] optionalData;

	public List<ClubFightMemberInfo> ClubMemberInfo = new List<ClubFightMemberInfo>();

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// A count of zero or less skips the loop, leaving the list empty.
		int listCount = reader.readInt();
		for (int i = 0; i < listCount; i++)
		{
			ClubFightMemberInfo clubFightMemberInfo = new ClubFightMemberInfo();
			clubFightMemberInfo.Read(reader);
			ClubMemberInfo.Add(clubFightMemberInfo);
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
		// The tail goes out only when optionalSize is nonzero and equals optionalData.Length.
		// Otherwise a zero short keeps the stream readable.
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
