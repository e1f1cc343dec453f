/*
 * Carries an int feedback code and a count-prefixed list of ClubHeroInspireInfo entries, then a
 * short-prefixed byte trailer. Read builds one entry per count and lets each entry parse itself,
 * and Write keeps the same order.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Club_Battle_InspireList: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Club_Battle_InspireList_Msg
{
	public int feedback;
	public List<ClubHeroInspireInfo> clubHeroInspireInfoList = new List<ClubHeroInspireInfo>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_Club_Battle_InspireList_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// Items are appended to the existing list, which is empty only on a new instance; a count
		// of zero or less adds none.
		int clubHeroInspireInfoList_length = reader.readInt();
		for (int i_clubHeroInspireInfoList = 0; i_clubHeroInspireInfoList < clubHeroInspireInfoList_length; i_clubHeroInspireInfoList++)
		{
			ClubHeroInspireInfo v_clubHeroInspireInfoList;
			v_clubHeroInspireInfoList = new ClubHeroInspireInfo();
			v_clubHeroInspireInfoList.Read(reader);
			clubHeroInspireInfoList.Add(v_clubHeroInspireInfoList);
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
		writer.writeInt(clubHeroInspireInfoList.Count);
		for (int i_clubHeroInspireInfoList = 0; i_clubHeroInspireInfoList < clubHeroInspireInfoList.Count; i_clubHeroInspireInfoList++)
		{
			clubHeroInspireInfoList[i_clubHeroInspireInfoList].Write(writer);
		}
		// The trailer is sent only if optionalSize is nonzero and equals the array length; a size
		// of 2 with a 3-byte array writes just a 0.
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
