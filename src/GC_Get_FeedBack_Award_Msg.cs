/*
 * Decodes and encodes a feedback code, a counted list of RewardData entries and an int type, then
 * the optional trailer.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Get_FeedBack_Award: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Get_FeedBack_Award_Msg
{
	public int feedback;
	public List<RewardData> drawRewardList = new List<RewardData>();
	public int type;
	public short optionalSize;
	public byte[] optionalData;

	public GC_Get_FeedBack_Award_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		int drawRewardList_length = reader.readInt();
		for (int i_drawRewardList = 0; i_drawRewardList < drawRewardList_length; i_drawRewardList++)
		{
			RewardData v_drawRewardList;
			v_drawRewardList = new RewardData();
			v_drawRewardList.Read(reader);
			drawRewardList.Add(v_drawRewardList);
		}
		// type comes after the list, so it is read only once every RewardData entry has consumed
		// its fields; with a list count of 0 it directly follows the count.
		type = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(drawRewardList.Count);
		for (int i_drawRewardList = 0; i_drawRewardList < drawRewardList.Count; i_drawRewardList++)
		{
			drawRewardList[i_drawRewardList].Write(writer);
		}
		// Write keeps type after the entries to match Read.
		writer.writeInt(type);
		// The trailer falls back to a zero short on any size or length mismatch.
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
