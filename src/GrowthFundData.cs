/*
 * Holds one growth fund tier by pairing its template (level, reward amount, icon type) with a
 * reward record, which stays null until the tier is matched to one. It also orders tiers for
 * display.
 */
using System;

/// 成长基金数据
public class GrowthFundData : IComparable
{
    public FundRewardInfo fundRewardInfo; // 已领取的奖励信息
    public GrowthTmplData growthTmplData; // 成长基金模板数据

    /// <summary>
    /// Entries without a reward record sort before those with one, and each group is ordered by
    /// ascending level; e.g. an unrecorded lv 30 precedes a recorded lv 10.
    /// </summary>
    public int CompareTo(object other)
    {
        GrowthFundData otherGF = (GrowthFundData)other;

        if ((fundRewardInfo == null) && (otherGF.fundRewardInfo == null))
        {
            return growthTmplData.lv.CompareTo(otherGF.growthTmplData.lv);
        }
        else if ((fundRewardInfo != null) && (otherGF.fundRewardInfo == null))
        {
            return 1;
        }
        else if ((fundRewardInfo == null) && (otherGF.fundRewardInfo != null))
        {
            return -1;
        }
        else
        {
            return growthTmplData.lv.CompareTo(otherGF.growthTmplData.lv);
        }
    }
}


public class GrowthTmplData
{
    public int lv;				 // 等级条件
    public int rewardCount;		 // 奖励数量
    public int displayIcon; 	 // 显示图标类型

    public GrowthTmplData(int lv, int rewardCount, int displayIcon)
    {
        this.lv = lv;
        this.rewardCount = rewardCount;
        this.displayIcon = displayIcon;
    }
}
