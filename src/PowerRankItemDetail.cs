/*
 * Builds one row of the power ranking grid from a RankInfo: a top-three badge or rank number, the
 * name, the fight power and the rank's rewards. Reward brackets are read from the RANK_POWER
 * activity held by the activity data center. Reward icons are kept in a pool that only grows, and
 * icons are shown or hidden to match the current bracket.
 */
using UnityEngine;

public class PowerRankItemDetail : UISuperGridItemCtrl
{
    public UIImageCtrl oneOfThreeIcon;
    public UILabel rankLbl;
    public UILabel nameLbl;
    public UILabel powerLbl;

    public GameObject awardPrefab;
    public Transform awardList;
    public System.Collections.Generic.List<UIIconCtrl> rewardsIcon;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        // Missing or wrongly typed data logs and returns, leaving the row's previous contents in
        // place.
        if (data == null || data.mDataBase == null)
        {
            TDDebug.LogUI("PowerRankItemDetail.SetInfo has no data.");
            return;
        }
        if (data.mDataBase is RankInfo == false)
        {
            TDDebug.LogUI("PowerRankItemDetail.SetInfo got different TYPE response." + data.mDataBase.GetType().ToString());
            return;
        }
        RankInfo info = data.mDataBase as RankInfo;
        int imageId = 0;
        // Only ranks 1, 2 and 3 receive a badge image id; rank 0 or anything above 3 keeps 0.
        switch (info.rank)
        {
            case 1:
                imageId = 9003009;
                break;
            case 2:
                imageId = 9003010;
                break;
            case 3:
                imageId = 9003011;
                break;
            default:
                break;
        }
        if (oneOfThreeIcon != null && imageId != 0)
        {
            oneOfThreeIcon.SetImage(imageId);
        }
        // imageId decides which of the badge and the label is visible: a top-three rank shows the
        // badge alone, and any other rank shows the numeric label alone.
        oneOfThreeIcon.gameObject.SetActive(imageId != 0);
        if (rankLbl != null)
        {
            rankLbl.text = info.rank.ToString();
        }
        rankLbl.gameObject.SetActive(imageId == 0);
        if (nameLbl != null)
        {
            nameLbl.text = info.name;
        }
        if (powerLbl != null)
        {
            powerLbl.text = info.fightPower.ToString();
        }


        // If the activity or its detail is absent, the reward icons are left as they were.
        OperationActiviyData activityData = OperationActivityDataCenter.GetActivityByTYpe(ActivityType.RANK_POWER);
        if (activityData != null && activityData.activityItemDetail != null)
        {
            ActivityItemBean bean = activityData.GetBeanInRange(info.rank);
            if (bean != null)
            {
                if (rewardsIcon == null)
                {
                    rewardsIcon = new System.Collections.Generic.List<UIIconCtrl>();
                }
                // Reuses pooled icons by index and instantiates a new icon from awardPrefab under
                // awardList for each reward past the pool's end. For example, with a pool of 2 and
                // 3 rewards, icons 0 and 1 are refreshed and reactivated, and one icon is added.
                for (int i = 0; i < bean.itemRewardList.Count; i++)
                {
                    if (rewardsIcon != null && i < rewardsIcon.Count)
                    {
                        rewardsIcon[i].SetInfo(bean.itemRewardList[i].rewardId, bean.itemRewardList[i].rewardKind, bean.itemRewardList[i].rewardCount);
                        if (!rewardsIcon[i].gameObject.activeSelf)
                            rewardsIcon[i].gameObject.SetActive(true);
                    }
                    else
                    {
                        GameObject go = Object.Instantiate(awardPrefab, awardList);
                        UIIconCtrl ctr = go.GetComponent<UIIconCtrl>();
                        rewardsIcon.Add(ctr);
                        ctr.SetInfo(bean.itemRewardList[i].rewardId, bean.itemRewardList[i].rewardKind, bean.itemRewardList[i].rewardCount);
                    }
                }
                // Surplus icons are deactivated rather than destroyed, which keeps the pool for
                // the next data set.
                if (bean.itemRewardList.Count < rewardsIcon.Count)
                {
                    for (int i = bean.itemRewardList.Count; i < rewardsIcon.Count; i++)
                    {
                        if (rewardsIcon[i].gameObject.activeSelf)
                            rewardsIcon[i].gameObject.SetActive(false);
                    }
                }
            }
            else
            {
                // When no bracket covers the rank, all pooled icons are hidden and a log line is
                // written.
                if (rewardsIcon != null)
                {
                    for (int i = 0; i < rewardsIcon.Count; i++)
                    {
                        rewardsIcon[i].gameObject.SetActive(false);
                    }
                }
                TDDebug.LogUI("PowerRankItem rank: " + info.rank + " has no reward, check range in GM.");
            }
        }
    }

    /// <summary>
    /// Empty handler, so a click on the reward area has no effect.
    /// </summary>
    public void OnRewardClick()
    {

    }
}
