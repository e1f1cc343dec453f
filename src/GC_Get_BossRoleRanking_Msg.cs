/*
 * Holds a feedback code and a count-prefixed list of BossRole ranking entries; Read fills it from
 * a MsgReader and Write emits the same layout.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Get_BossRoleRanking: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Get_BossRoleRanking_Msg
{
	public int feedback;
	public List<BossRole> roleRankList = new List<BossRole>();
	/// <summary>
	/// Trailer length read from the wire; the bytes follow only when it is positive, otherwise
	/// optionalData is not assigned.
	/// </summary>
	public short optionalSize;
	public byte[] optionalData;

	public GC_Get_BossRoleRanking_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		int roleRankList_length = reader.readInt();
		for (int i_roleRankList = 0; i_roleRankList < roleRankList_length; i_roleRankList++)
		{
			BossRole v_roleRankList = new BossRole();
			v_roleRankList.Read(reader);
			roleRankList.Add(v_roleRankList);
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
		writer.writeInt(roleRankList.Count);
		for (int i_roleRankList = 0; i_roleRankList < roleRankList.Count; i_roleRankList++)
		{
			roleRankList[i_roleRankList].Write(writer);
		}
		// Any mismatch between optionalSize and the array, including a negative size, collapses
		// the trailer to a single zero short.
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
