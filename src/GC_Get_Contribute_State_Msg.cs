/*
 * Carries a feedback code, a counted list of contribute ids, a club score, a counted list of
 * reward scores and a counted list of BoxInfo records, then the optional trailer. Read and Write
 * walk these in the same order, each list preceded by its own int count, so each count must match
 * the entries that follow it.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Get_Contribute_State: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Get_Contribute_State_Msg
{
	public int feedback;
	public List<int> contributeIdList = new List<int>();
	public int clubScore;
	public List<int> rewardScoreList = new List<int>();
	public List<BoxInfo> fetchedTimesList = new List<BoxInfo>();
	public short optionalSize;
	public byte[] optionalData;

	public GC_Get_Contribute_State_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		// Plain ints are read straight into the list; the default(int) value is overwritten at
		// once.
		int contributeIdList_length = reader.readInt();
		for (int i_contributeIdList = 0; i_contributeIdList < contributeIdList_length; i_contributeIdList++)
		{
			int v_contributeIdList = default(int);
			v_contributeIdList = reader.readInt();
			contributeIdList.Add(v_contributeIdList);
		}
		// clubScore sits between the two int lists, so it is reached only after all
		// contributeIdList entries are consumed.
		clubScore = reader.readInt();
		int rewardScoreList_length = reader.readInt();
		for (int i_rewardScoreList = 0; i_rewardScoreList < rewardScoreList_length; i_rewardScoreList++)
		{
			int v_rewardScoreList = default(int);
			v_rewardScoreList = reader.readInt();
			rewardScoreList.Add(v_rewardScoreList);
		}
		// With an id count of 2, a reward count of 0 and a box count of 1, Read takes two ints,
		// the score, no reward ints and one BoxInfo before the trailer.
		int fetchedTimesList_length = reader.readInt();
		for (int i_fetchedTimesList = 0; i_fetchedTimesList < fetchedTimesList_length; i_fetchedTimesList++)
		{
			BoxInfo v_fetchedTimesList;
			v_fetchedTimesList = new BoxInfo();
			v_fetchedTimesList.Read(reader);
			fetchedTimesList.Add(v_fetchedTimesList);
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
		writer.writeInt(contributeIdList.Count);
		for (int i_contributeIdList = 0; i_contributeIdList < contributeIdList.Count; i_contributeIdList++)
		{
			writer.writeInt(contributeIdList[i_contributeIdList]);
		}
		writer.writeInt(clubScore);
		writer.writeInt(rewardScoreList.Count);
		for (int i_rewardScoreList = 0; i_rewardScoreList < rewardScoreList.Count; i_rewardScoreList++)
		{
			writer.writeInt(rewardScoreList[i_rewardScoreList]);
		}
		writer.writeInt(fetchedTimesList.Count);
		for (int i_fetchedTimesList = 0; i_fetchedTimesList < fetchedTimesList.Count; i_fetchedTimesList++)
		{
			fetchedTimesList[i_fetchedTimesList].Write(writer);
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
