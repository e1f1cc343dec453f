using System.Collections.Generic;

/// <summary>
/// Reply Show_LimitRecruitDetail: the fields its handlers and panels read, in wire order, then the optional trailer.
/// </summary>
public class GC_Show_LimitRecruitDetail_Msg
{
	public int feedback;
	public List<int> limitRecruitRankRewardList = new List<int>();
	public int limitRecruitMyRankInfoBean;
	public List<int> limitRecruitRankList = new List<int>();
	public List<int> limitRecruitScoreRewardList = new List<int>();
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
			int v_limitRecruitRankRewardList = default(int);
			v_limitRecruitRankRewardList = reader.readInt();
			limitRecruitRankRewardList.Add(v_limitRecruitRankRewardList);
		}
		limitRecruitMyRankInfoBean = reader.readInt();
		int limitRecruitRankList_length = reader.readInt();
		for (int i_limitRecruitRankList = 0; i_limitRecruitRankList < limitRecruitRankList_length; i_limitRecruitRankList++)
		{
			int v_limitRecruitRankList = default(int);
			v_limitRecruitRankList = reader.readInt();
			limitRecruitRankList.Add(v_limitRecruitRankList);
		}
		int limitRecruitScoreRewardList_length = reader.readInt();
		for (int i_limitRecruitScoreRewardList = 0; i_limitRecruitScoreRewardList < limitRecruitScoreRewardList_length; i_limitRecruitScoreRewardList++)
		{
			int v_limitRecruitScoreRewardList = default(int);
			v_limitRecruitScoreRewardList = reader.readInt();
			limitRecruitScoreRewardList.Add(v_limitRecruitScoreRewardList);
		}
		int rewardScoreIdList_length = reader.readInt();
		for (int i_rewardScoreIdList = 0; i_rewardScoreIdList < rewardScoreIdList_length; i_rewardScoreIdList++)
		{
			int v_rewardScoreIdList = default(int);
			v_rewardScoreIdList = reader.readInt();
			rewardScoreIdList.Add(v_rewardScoreIdList);
		}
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
			writer.writeInt(limitRecruitRankRewardList[i_limitRecruitRankRewardList]);
		}
		writer.writeInt(limitRecruitMyRankInfoBean);
		writer.writeInt(limitRecruitRankList.Count);
		for (int i_limitRecruitRankList = 0; i_limitRecruitRankList < limitRecruitRankList.Count; i_limitRecruitRankList++)
		{
			writer.writeInt(limitRecruitRankList[i_limitRecruitRankList]);
		}
		writer.writeInt(limitRecruitScoreRewardList.Count);
		for (int i_limitRecruitScoreRewardList = 0; i_limitRecruitScoreRewardList < limitRecruitScoreRewardList.Count; i_limitRecruitScoreRewardList++)
		{
			writer.writeInt(limitRecruitScoreRewardList[i_limitRecruitScoreRewardList]);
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
