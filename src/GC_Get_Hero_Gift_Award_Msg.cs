/*
 * Decodes and encodes one reply: two ints, a count-prefixed int list, one more int, then a
 * short-prefixed optional byte trailer. Read and Write walk the same field order, so a change to
 * one must be matched in the other or every later field is read from the wrong place.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Get_Hero_Gift_Award: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Get_Hero_Gift_Award_Msg
{
	public int feedback;
	public int type;
	public List<int> rewardList = new List<int>();
	public int id;
	public short optionalSize;
	public byte[] optionalData;

	public GC_Get_Hero_Gift_Award_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		type = reader.readInt();
		// The count comes before the entries; a zero or negative count leaves the loop empty.
		int rewardList_length = reader.readInt();
		for (int i_rewardList = 0; i_rewardList < rewardList_length; i_rewardList++)
		{
			int v_rewardList = default(int);
			v_rewardList = reader.readInt();
			rewardList.Add(v_rewardList);
		}
		id = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(type);
		writer.writeInt(rewardList.Count);
		for (int i_rewardList = 0; i_rewardList < rewardList.Count; i_rewardList++)
		{
			writer.writeInt(rewardList[i_rewardList]);
		}
		writer.writeInt(id);
		// The trailer goes out only when size, array and length all agree; a size of 4 with a
		// 3-byte array writes 0 and no bytes.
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
