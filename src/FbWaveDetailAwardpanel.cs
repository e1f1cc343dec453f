using System.Collections.Generic;

/// <summary>
/// A wave's drops (opened with the wave's BattleNormalSetVO by a tap on the wave): its silver, the
/// experience its stamina cost gives at the player's level, then the items of its spoils rows.
/// </summary>
public class FbWaveDetailAwardpanel : UIPanelCtrlBase
{
    public AwardGridCtrl awardGrid;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        if (obj.Length < 1)
        {
            return;
        }
        BattleNormalSetVO tmpl = (BattleNormalSetVO)obj[0];
        List<RewardData> rewardList = new List<RewardData>();
        if (tmpl.money != 0)
        {
            AwardGridCtrl.BuildRewardDataList(rewardList, 0, (int)EItemType.Silver, tmpl.money);
        }
        int exp = RoleDataCenter.roleInfoData.roleInfoBean.lv * tmpl.powerCast;
        if (exp != 0)
        {
            AwardGridCtrl.BuildRewardDataList(rewardList, 0, (int)EItemType.HeroExp, exp);
        }
        // spoils is a comma-separated list of spoils template ids, as the special wave panel reads it.
        foreach (string str in tmpl.spoils.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries))
        {
            BattleSpoilsTemplateVO vo = BattleSpoilsTemplateVODataCenter.GetTemplateVO(int.Parse(str), false);
            if (vo == null)
            {
                continue;
            }
            AwardGridCtrl.BuildRewardDataList(rewardList, vo.item1ID, vo.item1Type, vo.item1Count);
            AwardGridCtrl.BuildRewardDataList(rewardList, vo.item2ID, vo.item2Type, vo.item2Count);
            AwardGridCtrl.BuildRewardDataList(rewardList, vo.item3ID, vo.item3Type, vo.item3Count);
            AwardGridCtrl.BuildRewardDataList(rewardList, vo.item4ID, vo.item4Type, vo.item4Count);
            AwardGridCtrl.BuildRewardDataList(rewardList, vo.item5ID, vo.item5Type, vo.item5Count);
            AwardGridCtrl.BuildRewardDataList(rewardList, vo.item6ID, vo.item6Type, vo.item6Count);
            AwardGridCtrl.BuildRewardDataList(rewardList, vo.item7ID, vo.item7Type, vo.item7Count);
            AwardGridCtrl.BuildRewardDataList(rewardList, vo.item8ID, vo.item8Type, vo.item8Count);
            AwardGridCtrl.BuildRewardDataList(rewardList, vo.item9ID, vo.item9Type, vo.item9Count);
            AwardGridCtrl.BuildRewardDataList(rewardList, vo.item10ID, vo.item10Type, vo.item10Count);
        }
        awardGrid.ShowAwards(rewardList);
    }
}
