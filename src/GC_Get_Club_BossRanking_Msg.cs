/*
 * Encodes and decodes a feedback code with a count-prefixed list of BossHurtRank entries and an
 * optional trailer, both methods using one order.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Get_Club_BossRanking: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Get_Club_BossRanking_Msg
{
	public int feedback;
	public List<BossHurtRank> roleList = new List<BossHurtRank>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_Get_Club_BossRanking_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// A count of zero or below leaves the list as it was and moves straight to the trailer
		// short.
		int roleList_length = reader.readInt();
		for (int i_roleList = 0; i_roleList < roleList_length; i_roleList++)
		{
			BossHurtRank v_roleList = new BossHurtRank();
			v_roleList.Read(reader);
			roleList.Add(v_roleList);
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
		writer.writeInt(roleList.Count);
		for (int i_roleList = 0; i_roleList < roleList.Count; i_roleList++)
		{
			roleList[i_roleList].Write(writer);
		}
		// Setting optionalData alone is not enough: optionalSize must equal its length too, or
		// only a zero short is written.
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
