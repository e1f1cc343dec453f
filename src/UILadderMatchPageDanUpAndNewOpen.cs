/*
 * One popup class serves two panel IDs. Opened as City/UILadderMatchPanel_GoHigher, it shows the
 * dan picture, reward lists for the current and next dan, and the promotion tip. Under any other
 * ID it shows the new-season tip with the current dan picture. Rewards come from the JumpDanReward
 * entries whose condition equals the dan ID, and each entry gives up to three rewards.
 */
using System.Collections.Generic;

public class UILadderMatchPageDanUpAndNewOpen : UIPanelCtrlBase
{
    public UILabel lblDanTip;
    public UITextureCtrl danTexture;

    public AwardGridCtrl curDanAwards;

    public AwardGridCtrl nextDanAwards;

    protected override void _OnOpen(params object[] obj)
    {
        // Any panel ID other than GoHigher takes the new-season path.
        if (_panelID == "City/UILadderMatchPanel_GoHigher")
            SetDanUpInfo();
        else
            SetNewSeasonInfo();
    }

    void SetNewSeasonInfo()
    {
        danTexture.SetTexture(LadderDataCenter.GetMyDanVO().ladderPicture);
        lblDanTip.text = string.Format(StormLocalization.Get("LadderMatch_NewOpenTip"), StormLocalization.Get(LadderDataCenter.GetMyDanVO().ladderNameID));
    }

    void SetDanUpInfo()
    {
        danTexture.SetTexture(LadderDataCenter.GetMyDanVO().ladderPicture);
        curDanAwards.ShowAwards(GetDanAwardList(LadderDataCenter.GetMyDanVO().ladderID), false, false, 0);
        nextDanAwards.ShowAwards(GetDanAwardList(LadderDataCenter.GetMyNextDanVO().ladderID), false, false, 0);
        lblDanTip.text = string.Format(StormLocalization.Get("LadderMatch_UpDanTip"), StormLocalization.Get(LadderDataCenter.GetMyDanVO().ladderNameID));
    }

    /// <summary>
    /// Every matching entry is collected, so several entries for one dan add up.
    /// </summary>
    List<RewardData> GetDanAwardList(int tempDanId)
    {
        List<LadderMatchRewardData> rewardDan = LadderDataCenter.GetLadderMatchRewardListByType((int)EmLadderMatchRewardType.JumpDanReward);

        List<RewardData> rewardList = new List<RewardData>();

        for (int i = 0; i < rewardDan.Count; i++)
        {
            if (rewardDan[i].localData.rewardConditions == tempDanId)
            {
                RewardData ward1 = new RewardData();
                ward1.rewardId = rewardDan[i].localData.rewardID1;
                ward1.rewardKind = rewardDan[i].localData.rewardType1;
                ward1.rewardCount = rewardDan[i].localData.rewardNum1;
                // A slot whose count is 0 or less is skipped. For example, counts 50, 0 and 2
                // produce two rewards.
                if (ward1.rewardCount > 0)
                    rewardList.Add(ward1);

                RewardData ward2 = new RewardData();
                ward2.rewardId = rewardDan[i].localData.rewardID2;
                ward2.rewardKind = rewardDan[i].localData.rewardType2;
                ward2.rewardCount = rewardDan[i].localData.rewardNum2;
                if (ward2.rewardCount > 0)
                    rewardList.Add(ward2);

                RewardData ward3 = new RewardData();
                ward3.rewardId = rewardDan[i].localData.rewardID3;
                ward3.rewardKind = rewardDan[i].localData.rewardType3;
                ward3.rewardCount = rewardDan[i].localData.rewardNum3;
                if (ward3.rewardCount > 0)
                    rewardList.Add(ward3);
            }
        }

        return rewardList;
    }
}
