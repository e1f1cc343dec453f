/*
 * Keeps the growth fund tiers in one static list shared by the UI. The show message rebuilds the
 * list from fund template 1 and attaches reward records by matching level. The activate and award
 * messages then update the activation value and single tiers in place. The list stays null until
 * the show message has been handled.
 */
using System.Collections.Generic;

public class GrowthFundDataCenter
{
    /// <summary>
    /// 是否激活
    /// </summary>
    public static int IsActive;
    /// <summary>
    /// 数据结构
    /// </summary>
    private static List<GrowthFundData> growthFundList;

    /// <summary>
    /// Builds a fresh list on every call, so reward records attached to an earlier list are
    /// dropped; they must be attached again, as GrowthFundShow does.
    /// </summary>
    public static void Init()
    {
        // The template has eleven numbered slots; slot N supplies level receiveLvN, reward amount
        // goldIngotN and icon type profitN.
        GrowthFundTemplateVO tmplVO = GrowthFundTemplateVODataCenter.GetTemplateVO(1);

        GrowthFundData data1 = new GrowthFundData();
        data1.growthTmplData = new GrowthTmplData(tmplVO.receiveLv1, tmplVO.goldIngot1, tmplVO.profit1);
        GrowthFundData data2 = new GrowthFundData();
        data2.growthTmplData = new GrowthTmplData(tmplVO.receiveLv2, tmplVO.goldIngot2, tmplVO.profit2);
        GrowthFundData data3 = new GrowthFundData();
        data3.growthTmplData = new GrowthTmplData(tmplVO.receiveLv3, tmplVO.goldIngot3, tmplVO.profit3);
        GrowthFundData data4 = new GrowthFundData();
        data4.growthTmplData = new GrowthTmplData(tmplVO.receiveLv4, tmplVO.goldIngot4, tmplVO.profit4);
        GrowthFundData data5 = new GrowthFundData();
        data5.growthTmplData = new GrowthTmplData(tmplVO.receiveLv5, tmplVO.goldIngot5, tmplVO.profit5);
        GrowthFundData data6 = new GrowthFundData();
        data6.growthTmplData = new GrowthTmplData(tmplVO.receiveLv6, tmplVO.goldIngot6, tmplVO.profit6);
        GrowthFundData data7 = new GrowthFundData();
        data7.growthTmplData = new GrowthTmplData(tmplVO.receiveLv7, tmplVO.goldIngot7, tmplVO.profit7);
        GrowthFundData data8 = new GrowthFundData();
        data8.growthTmplData = new GrowthTmplData(tmplVO.receiveLv8, tmplVO.goldIngot8, tmplVO.profit8);
        GrowthFundData data9 = new GrowthFundData();
        data9.growthTmplData = new GrowthTmplData(tmplVO.receiveLv9, tmplVO.goldIngot9, tmplVO.profit9);
        GrowthFundData data10 = new GrowthFundData();
        data10.growthTmplData = new GrowthTmplData(tmplVO.receiveLv10, tmplVO.goldIngot10, tmplVO.profit10);
        GrowthFundData data11 = new GrowthFundData();
        data11.growthTmplData = new GrowthTmplData(tmplVO.receiveLv11, tmplVO.goldIngot11, tmplVO.profit11);

        growthFundList = new List<GrowthFundData>();
        // A slot whose level and reward amount are both zero counts as unused and is skipped, so
        // the list can hold fewer than eleven tiers, kept in slot order.
        if(data1.growthTmplData.lv != 0 || data1.growthTmplData.rewardCount != 0)
        {
            growthFundList.Add(data1);	
        }
        if(data2.growthTmplData.lv != 0 || data2.growthTmplData.rewardCount != 0)
        {
            growthFundList.Add(data2);	
        }
        if(data3.growthTmplData.lv != 0 || data3.growthTmplData.rewardCount != 0)
        {
            growthFundList.Add(data3);	
        }
        if(data4.growthTmplData.lv != 0 || data4.growthTmplData.rewardCount != 0)
        {
            growthFundList.Add(data4);	
        }
        if(data5.growthTmplData.lv != 0 || data5.growthTmplData.rewardCount != 0)
        {
            growthFundList.Add(data5);	
        }
        if(data6.growthTmplData.lv != 0 || data6.growthTmplData.rewardCount != 0)
        {
            growthFundList.Add(data6);	
        }
        if(data7.growthTmplData.lv != 0 || data7.growthTmplData.rewardCount != 0)
        {
            growthFundList.Add(data7);	
        }
        if(data8.growthTmplData.lv != 0 || data8.growthTmplData.rewardCount != 0)
        {
            growthFundList.Add(data8);	
        }
        if(data9.growthTmplData.lv != 0 || data9.growthTmplData.rewardCount != 0)
        {
            growthFundList.Add(data9);	
        }
        if(data10.growthTmplData.lv != 0 || data10.growthTmplData.rewardCount != 0)
        {
            growthFundList.Add(data10);	
        }
        if(data11.growthTmplData.lv != 0 || data11.growthTmplData.rewardCount != 0)
        {
            growthFundList.Add(data11);	
        }


    }

    /// <summary>
    /// 请求激活的返回 GC_Show_LevelUpFund_Msg
    /// </summary>
    /// <param name="msg"></param>
    public static void GrowthFundShow(GC_Show_LevelUpFund_Msg msg)
    {
        Init();
        IsActive = msg.isActive;
        // Each tier gets the first reward record with the same level; a tier with no match keeps a
        // null record, which the row view shows as not yet claimed.
        foreach (GrowthFundData fundData in growthFundList)
        {
            foreach (FundRewardInfo rewardInfo in msg.fundRewardList)
            {
                if (rewardInfo.lv == fundData.growthTmplData.lv)
                {
                    fundData.fundRewardInfo = rewardInfo;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// 激活 GC_Active_LevelUpFund_Msg
    /// </summary>
    /// <param name="msg"></param>
    public static void GrowthFundActive(GC_Active_LevelUpFund_Msg msg)
    {
        // Only the activation value changes here; the tier list and its reward records are left as
        // they are.
        IsActive = msg.isActive;
    }

    /// <summary>
    /// 领取 GC_Award_LevelUpFund_Msg
    /// </summary>
    /// <param name="msg"></param>
    public static void GrowthFundAward(GC_Award_LevelUpFund_Msg msg)
    {
        // Before the first show message the list is null and the award is ignored. Only the first
        // tier with the awarded level is updated; an unknown level changes nothing.
        if (growthFundList != null)
        {
            foreach (GrowthFundData fundData in growthFundList)
            {
                if (fundData.growthTmplData.lv == msg.fundRewardInfo.lv)
                {
                    fundData.fundRewardInfo = msg.fundRewardInfo;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Returns the shared list itself, so sorting or editing it changes what every caller sees.
    /// </summary>
    public static List<GrowthFundData> GetGrowthFundList()
    {
        return growthFundList;
    }
}
