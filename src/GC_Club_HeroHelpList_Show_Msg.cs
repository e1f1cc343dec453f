/*
 * Reads and writes a feedback int, an int-counted list of help-info entries and an optional tail
 * with a short length prefix, in matching order.
 */
using System.Collections.Generic;

public class GC_Club_HeroHelpList_Show_Msg
{
	public int feedback;

	public short optionalSize;

	public byte[] optionalData;

	public List<ClubHeroHelpInfo> clubHeroHelpInfoList = new List<ClubHeroHelpInfo>();

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// Each entry decodes from the same reader, so a wrong count would misalign the tail that
		// follows.
		int listCount = reader.readInt();
		for (int i = 0; i < listCount; i++)
		{
			ClubHeroHelpInfo clubHeroHelpInfo = new ClubHeroHelpInfo();
			clubHeroHelpInfo.Read(reader);
			clubHeroHelpInfoList.Add(clubHeroHelpInfo);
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
		int count = clubHeroHelpInfoList.Count;
		writer.writeInt(count);
		for (int i = 0; i < count; i++)
		{
			clubHeroHelpInfoList[i].Write(writer);
		}
		// A tail is written only when its stated size is nonzero and equals the array length.
		// Otherwise a zero short is written.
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
