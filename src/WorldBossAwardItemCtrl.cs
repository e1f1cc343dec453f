/*
 * Fills one row of the world boss reward list: a rank-range label, rank images, and up to three
 * rewards built from the template's item slots. BossAwardData wraps the reward template so the
 * grid can pass it as the row's data object.
 */
using UnityEngine;
using System.Collections.Generic;

public class BossAwardData
{
    public WorldBossRewardTemplateVO rewardInfo;
}

public class WorldBossAwardItemCtrl : UISuperGridItemCtrl
{
    public BossAwardData awardData;
    public UILabel lblRank;

    public AwardGridCtrl awardGrid;

    public GameObject awardPrefab;

    public GameObject rankOneImg;
    public GameObject rankTwoImg;
    public GameObject rankThreeImg;

    private EmRank rank;

    /// <summary>
    /// Setting Rank shows at most one of the three medal images, chosen by value; the rank label
    /// stays visible in every case.
    /// </summary>
    private EmRank Rank
    {
        get { return rank; }
        set
        {
            rank = value;
            switch (rank)
            {
                case EmRank.one:
                    rankOneImg.SetActive(true);
                    rankTwoImg.SetActive(false);
                    rankThreeImg.SetActive(false);
                    lblRank.gameObject.SetActive(true);
                    break;
                case EmRank.two:
                    rankOneImg.SetActive(false);
                    rankTwoImg.SetActive(true);
                    rankThreeImg.SetActive(false);
                    lblRank.gameObject.SetActive(true);
                    break;
                case EmRank.three:
                    rankOneImg.SetActive(false);
                    rankTwoImg.SetActive(false);
                    rankThreeImg.SetActive(true);
                    lblRank.gameObject.SetActive(true);
                    break;
                default:
                    rankOneImg.SetActive(false);
                    rankTwoImg.SetActive(false);
                    rankThreeImg.SetActive(false);
                    lblRank.gameObject.SetActive(true);
                    break;
            }
        }
    }
    public override void SetInfo(UISuperGridItemInfo data)
    {
        // Data of any other type gives null and leaves the row unchanged.
        awardData = data.mDataBase as BossAwardData;

        if (awardData != null)
        {
            var templateVo = awardData.rewardInfo;

            // Equal limits mean a single rank and use the one-argument text. Otherwise the range
            // text gets topLimit and then lowerLimit, as with limits 4 and 10.
            if (templateVo.lowerLimit == templateVo.topLimit)
            {
                lblRank.text = string.Format(StormLocalization.Get("WorldBossAwardRank01"), templateVo.lowerLimit.ToString());
            }
            else
            {
                lblRank.text = string.Format(StormLocalization.Get("WorldBossAwardRank02"), templateVo.topLimit.ToString(), templateVo.lowerLimit.ToString());
            }

            // The template ID is cast to EmRank, so which medal shows depends on the ID matching
            // an EmRank value.
            Rank = (EmRank) templateVo.ID;

            List<RewardData> rewardVOList = new List<RewardData>();
            RewardData reward = null;
            // A slot with item type 0 is empty and skipped, and the list keeps slot order: with
            // slots 1 and 3 filled, the grid gets two rewards in that order.
            if ( templateVo.itemType1 != 0 )
            {
                reward = new RewardData();
                reward.rewardKind = templateVo.itemType1;
                reward.rewardId = templateVo.itemID1;
                reward.rewardCount = templateVo.itemNum1;
                rewardVOList.Add(reward);
            }
            if (templateVo.itemType2 != 0)
            {
                reward = new RewardData();
                reward.rewardKind = templateVo.itemType2;
                reward.rewardId = templateVo.itemID2;
                reward.rewardCount = templateVo.itemNum2;
                rewardVOList.Add(reward);
            }
            if (templateVo.itemType3 != 0)
            {
                reward = new RewardData();
                reward.rewardKind = templateVo.itemType3;
                reward.rewardId = templateVo.itemID3;
                reward.rewardCount = templateVo.itemNum3;
                rewardVOList.Add(reward);
            }
            awardGrid.ShowAwards(rewardVOList, false);
        }
    }
}
