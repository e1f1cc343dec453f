/*
 * Reads and writes a reply made of three ints, a count-prefixed list of FundRewardInfo records and
 * an optional byte trailer, in one fixed order shared by Read and Write. Each record serializes
 * itself through its own Read and Write on the same reader or writer.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Show_LevelUpFund: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Show_LevelUpFund_Msg
{
	public int feedback;
	public int activeCount;
	public int isActive;
	public List<FundRewardInfo> fundRewardList = new List<FundRewardInfo>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_Show_LevelUpFund_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		activeCount = reader.readInt();
		isActive = reader.readInt();
		// Each FundRewardInfo is created fresh and fills itself from the reader. The reader's
		// position after the loop therefore depends on every record consuming exactly its own
		// bytes.
		int fundRewardList_length = reader.readInt();
		for (int i_fundRewardList = 0; i_fundRewardList < fundRewardList_length; i_fundRewardList++)
		{
			FundRewardInfo v_fundRewardList;
			v_fundRewardList = new FundRewardInfo();
			v_fundRewardList.Read(reader);
			fundRewardList.Add(v_fundRewardList);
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
		writer.writeInt(activeCount);
		writer.writeInt(isActive);
		writer.writeInt(fundRewardList.Count);
		for (int i_fundRewardList = 0; i_fundRewardList < fundRewardList.Count; i_fundRewardList++)
		{
			fundRewardList[i_fundRewardList].Write(writer);
		}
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
