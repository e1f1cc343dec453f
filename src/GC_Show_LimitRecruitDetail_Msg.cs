/*
 * Carries a large reply. It holds a leading int, a count-prefixed list of
 * LimitRecruitRankRewardBean records, one embedded LimitRecruitMyRankInfoBean with no count, two
 * more count-prefixed record lists and a count-prefixed int list. These are followed by a long, an
 * int, a second count-prefixed int list, a final int and the optional byte trailer. Read and Write
 * follow this exact sequence, and every nested bean reads and writes itself on the same stream, so
 * each bean's layout is part of this message's layout. Lists start empty and Read adds to them, so
 * a fresh instance ends up with exactly the counts read.
 */
using System.Collections.Generic;

/// <summary>
/// Reply Show_LimitRecruitDetail: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Show_LimitRecruitDetail_Msg
{
	public int feedback;
	public List<LimitRecruitRankRewardBean> limitRecruitRankRewardList = new List<LimitRecruitRankRewardBean>();
	/// <summary>
	/// Initialized so that Write can call its Write even on an instance that was never read.
	/// </summary>
	public LimitRecruitMyRankInfoBean limitRecruitMyRankInfoBean = new LimitRecruitMyRankInfoBean();
	public List<LimitRecruitRankBean> limitRecruitRankList = new List<LimitRecruitRankBean>();
	public List<LimitRecruitScoreRewardBean> limitRecruitScoreRewardList = new List<LimitRecruitScoreRewardBean>();
	public List<int> rewardScoreIdList = new List<int>();
	public long endTime;
	public int activityId;
	public List<int> heroId = new List<int>();
	public int isOpenVip;
	public short optionalSize;
	public byte[] optionalData;

	public GC_Show_LimitRecruitDetail_Msg()
	{
	}

	public void Read(MsgReader reader)
	{
		feedback = reader.readInt();
		int limitRecruitRankRewardList_length = reader.readInt();
		for (int i_limitRecruitRankRewardList = 0; i_limitRecruitRankRewardList < limitRecruitRankRewardList_length; i_limitRecruitRankRewardList++)
		{
			LimitRecruitRankRewardBean v_limitRecruitRankRewardList;
			v_limitRecruitRankRewardList = new LimitRecruitRankRewardBean();
			v_limitRecruitRankRewardList.Read(reader);
			limitRecruitRankRewardList.Add(v_limitRecruitRankRewardList);
		}
		// The embedded bean has no count or presence marker and is always read. Read swaps in a
		// new instance before filling it.
		limitRecruitMyRankInfoBean = new LimitRecruitMyRankInfoBean();
		limitRecruitMyRankInfoBean.Read(reader);
		int limitRecruitRankList_length = reader.readInt();
		for (int i_limitRecruitRankList = 0; i_limitRecruitRankList < limitRecruitRankList_length; i_limitRecruitRankList++)
		{
			LimitRecruitRankBean v_limitRecruitRankList;
			v_limitRecruitRankList = new LimitRecruitRankBean();
			v_limitRecruitRankList.Read(reader);
			limitRecruitRankList.Add(v_limitRecruitRankList);
		}
		int limitRecruitScoreRewardList_length = reader.readInt();
		for (int i_limitRecruitScoreRewardList = 0; i_limitRecruitScoreRewardList < limitRecruitScoreRewardList_length; i_limitRecruitScoreRewardList++)
		{
			LimitRecruitScoreRewardBean v_limitRecruitScoreRewardList;
			v_limitRecruitScoreRewardList = new LimitRecruitScoreRewardBean();
			v_limitRecruitScoreRewardList.Read(reader);
			limitRecruitScoreRewardList.Add(v_limitRecruitScoreRewardList);
		}
		// rewardScoreIdList and heroId are plain int lists: a count followed by that many readInt
		// values. For example, count 2 followed by 7 and 9 gives [7, 9].
		int rewardScoreIdList_length = reader.readInt();
		for (int i_rewardScoreIdList = 0; i_rewardScoreIdList < rewardScoreIdList_length; i_rewardScoreIdList++)
		{
			int v_rewardScoreIdList = default(int);
			v_rewardScoreIdList = reader.readInt();
			rewardScoreIdList.Add(v_rewardScoreIdList);
		}
		// endTime and activityId sit between the two int lists, so their position fixes where
		// heroId's count is read.
		endTime = reader.readLong();
		activityId = reader.readInt();
		int heroId_length = reader.readInt();
		for (int i_heroId = 0; i_heroId < heroId_length; i_heroId++)
		{
			int v_heroId = default(int);
			v_heroId = reader.readInt();
			heroId.Add(v_heroId);
		}
		isOpenVip = reader.readInt();
		optionalSize = reader.readShort();
		if (optionalSize > 0)
		{
			optionalData = reader.readBytes(optionalSize);
		}
	}

	public void Write(MsgWriter writer)
	{
		writer.writeInt(feedback);
		writer.writeInt(limitRecruitRankRewardList.Count);
		for (int i_limitRecruitRankRewardList = 0; i_limitRecruitRankRewardList < limitRecruitRankRewardList.Count; i_limitRecruitRankRewardList++)
		{
			limitRecruitRankRewardList[i_limitRecruitRankRewardList].Write(writer);
		}
		// Written unconditionally, matching Read. A null field here would throw before the
		// remaining fields go out.
		limitRecruitMyRankInfoBean.Write(writer);
		writer.writeInt(limitRecruitRankList.Count);
		for (int i_limitRecruitRankList = 0; i_limitRecruitRankList < limitRecruitRankList.Count; i_limitRecruitRankList++)
		{
			limitRecruitRankList[i_limitRecruitRankList].Write(writer);
		}
		writer.writeInt(limitRecruitScoreRewardList.Count);
		for (int i_limitRecruitScoreRewardList = 0; i_limitRecruitScoreRewardList < limitRecruitScoreRewardList.Count; i_limitRecruitScoreRewardList++)
		{
			limitRecruitScoreRewardList[i_limitRecruitScoreRewardList].Write(writer);
		}
		writer.writeInt(rewardScoreIdList.Count);
		for (int i_rewardScoreIdList = 0; i_rewardScoreIdList < rewardScoreIdList.Count; i_rewardScoreIdList++)
		{
			writer.writeInt(rewardScoreIdList[i_rewardScoreIdList]);
		}
		writer.writeLong(endTime);
		writer.writeInt(activityId);
		writer.writeInt(heroId.Count);
		for (int i_heroId = 0; i_heroId < heroId.Count; i_heroId++)
		{
			writer.writeInt(heroId[i_heroId]);
		}
		writer.writeInt(isOpenVip);
		// The trailer is written last, after isOpenVip, just as Read takes it last.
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
