/*
 * Carries a feedback code and a list of BossClubRank entries, decoded by Read and encoded by Write
 * in the same field order, so output from one reads back through the other.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Get_BossClubRanking: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Get_BossClubRanking_Msg
{
	public int feedback;
	public List<BossClubRank> clubList = new List<BossClubRank>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_Get_BossClubRanking_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// The element count comes first; a zero or negative count reads no entries, and each entry
		// consumes its own fields through BossClubRank.Read.
		int clubList_length = reader.readInt();
		for (int i_clubList = 0; i_clubList < clubList_length; i_clubList++)
		{
			BossClubRank v_clubList = new BossClubRank();
			v_clubList.Read(reader);
			clubList.Add(v_clubList);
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
		writer.writeInt(clubList.Count);
		for (int i_clubList = 0; i_clubList < clubList.Count; i_clubList++)
		{
			clubList[i_clubList].Write(writer);
		}
		// The trailer goes out as a zero short unless the size and the array length agree.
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
