/*
 * Decodes and encodes a reply of a feedback int, a long key, a count-prefixed list of RewardData
 * records and the optional trailer, all in one shared order.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Receive_Annex: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Receive_Annex_Msg
{
	public int feedback;
	public long key;
	public List<RewardData> rewardDataList = new List<RewardData>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_Receive_Annex_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		key = reader.readLong();
		int rewardDataList_length = reader.readInt();
		for (int i_rewardDataList = 0; i_rewardDataList < rewardDataList_length; i_rewardDataList++)
		{
			RewardData v_rewardDataList = new RewardData();
			v_rewardDataList.Read(reader);
			rewardDataList.Add(v_rewardDataList);
		}
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			// Exactly optionalSize bytes are read, so a size of 6 takes the next six bytes as
			// optionalData.
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeLong(key);
		// The count comes from rewardDataList at write time, so entries added after reading are
		// included.
		writer.writeInt(rewardDataList.Count);
		for (int i_rewardDataList = 0; i_rewardDataList < rewardDataList.Count; i_rewardDataList++)
		{
			rewardDataList[i_rewardDataList].Write(writer);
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
