/*
 * Moves one award record through messages: four ints, an int count followed by that many
 * RewardData entries, each handled by its own Read or Write, then the optional trailer, in the
 * same order both ways.
 */
using System.Collections.Generic;

/// <summary>
/// A BellesAwardInfo record as it travels inside messages: its fields in wire order, then the optional trailer.
/// </summary>
public class BellesAwardInfo
{
	public int recharge;
	public int cost;
	public int status;
	public int id;
	public List<RewardData> rewardList = new List<RewardData>();
	public short optionalSize;
	public byte[] optionalData;

	public BellesAwardInfo()
	{
	}

	public void Read(MsgReader reader)
	{
		recharge = reader.readInt();
		cost = reader.readInt();
		status = reader.readInt();
		id = reader.readInt();
		// Entries are appended, so reading into a used object keeps the earlier ones; a count of
		// zero or below adds none.
		int rewardList_length = reader.readInt();
		for (int i_rewardList = 0; i_rewardList < rewardList_length; i_rewardList++)
		{
			RewardData v_rewardList;
			v_rewardList = new RewardData();
			v_rewardList.Read(reader);
			rewardList.Add(v_rewardList);
		}
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(recharge);
		writer.writeInt(cost);
		writer.writeInt(status);
		writer.writeInt(id);
		// The count comes from the list itself, so it matches the entries written after it.
		writer.writeInt(rewardList.Count);
		for (int i_rewardList = 0; i_rewardList < rewardList.Count; i_rewardList++)
		{
			rewardList[i_rewardList].Write(writer);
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
