/*
 * Carries a feedback int, an int-counted list of help-change entries and an optional byte tail.
 * Read and Write walk them in the same order over the shared reader or writer.
 */
using System.Collections.Generic;

public class GC_Club_Help_Hero_Update_Msg
{
	public int feedback;

	public short optionalSize;

	public byte[] optionalData;

	public List<ClubHeroHelpChangeInfo> clubHeroHelpChangeList = new List<ClubHeroHelpChangeInfo>();

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// The count is read as an int, and that many entries are decoded and appended. A count of
		// zero or less leaves the list empty.
		int listCount = reader.readInt();
		for (int i = 0; i < listCount; i++)
		{
			ClubHeroHelpChangeInfo clubHeroHelpChangeInfo = new ClubHeroHelpChangeInfo();
			clubHeroHelpChangeInfo.Read(reader);
			clubHeroHelpChangeList.Add(clubHeroHelpChangeInfo);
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
		int count = clubHeroHelpChangeList.Count;
		writer.writeInt(count);
		for (int i = 0; i < count; i++)
		{
			clubHeroHelpChangeList[i].Write(writer);
		}
		// For example, a size of 2 with a null array writes 0, so the receiver reads no tail
		// bytes.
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
