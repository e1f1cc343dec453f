/*
 * Reads and writes the Role_LvUpRewardData reply: int feedback, int lv, an int-counted list of
 * plain ints, then the short-sized optional trailer.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Role_LvUpRewardData: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Role_LvUpRewardData_Msg
{
	public int feedback;
	public int lv;
	public List<int> rewardDataList = new List<int>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_Role_LvUpRewardData_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		lv = reader.readInt();
		// Entries are bare ints read one by one. For a count of 3, the loop reads three ints and
		// appends them in wire order.
		int rewardDataList_length = reader.readInt();
		for (int i_rewardDataList = 0; i_rewardDataList < rewardDataList_length; i_rewardDataList++)
		{
			int v_rewardDataList = default(int);
			v_rewardDataList = reader.readInt();
			rewardDataList.Add(v_rewardDataList);
		}
		// A size of zero or less reads no trailer bytes, so optionalData stays null on a new
		// instance.
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(lv);
		writer.writeInt(rewardDataList.Count);
		for (int i_rewardDataList = 0; i_rewardDataList < rewardDataList.Count; i_rewardDataList++)
		{
			writer.writeInt(rewardDataList[i_rewardDataList]);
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
