/*
 * Fills one row of the level ranking grid from a RankInfo: a rank badge or number, the player
 * name, the level and the reward icons for that rank. The rewards come from the RANK_LEVEL
 * operation activity, which is looked up through the activity data center rather than passed in.
 * The row keeps a growing pool of icon objects and reuses it each time the grid hands it new data.
 */
using UnityEngine;

public class LevelRankItemDetail : UISuperGridItemCtrl
{
    public UIImageCtrl oneOfThreeIcon;
    public UILabel rankLbl;
    public UILabel nameLbl;
    public UILabel levelLbl;
    public GameObject awardPrefab;
    public Transform awardList;
    public System.Collections.Generic.List<UIIconCtrl> rewardsIcon;
    /// <summary>
    /// Both checks return early and leave the row showing whatever it held before.
    /// </summary>
    public override void SetInfo(UISuperGridItemInfo data)
    {
        if (data == null || data.mDataBase == null)
        {
            TDDebug.LogUI("LevelRankItemDetail.SetInfo has no data.");
            return;
        }
        if (data.mDataBase is RankInfo == false)
        {
            TDDebug.LogUI("LevelRankItemDetail.SetInfo got different TYPE response." + data.mDataBase.GetType().ToString());
            return;
        }
        RankInfo info = data.mDataBase as RankInfo;
        int imageId = 0;
        // Ranks 1 to 3 map to one of three badge images, and any other rank leaves imageId at 0.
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
        // Only one of the badge and the number label is visible: rank 2 shows only the badge, and
        // rank 15 shows only the label reading "15".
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

        if (levelLbl != null)
        {
            levelLbl.text = info.lv.ToString();
        }
        // If the activity or its detail is missing, the reward icons keep their previous state.
        OperationActiviyData activityData = OperationActivityDataCenter.GetActivityByTYpe(ActivityType.RANK_LEVEL);
        if(activityData!=null && activityData.activityItemDetail!=null)
        {
            // GetBeanInRange picks the reward bracket that covers this rank, and null means no
            // bracket does.
            ActivityItemBean bean = activityData.GetBeanInRange(info.rank);
            if (bean != null)
            {
                if (rewardsIcon == null)
                {
                    rewardsIcon = new System.Collections.Generic.List<UIIconCtrl>();
                }
                // Existing icons are reused in order, and new ones are instantiated under
                // awardList only when the reward list is longer than the pool. With a pool of 3
                // and 2 rewards, icons 0 and 1 are refreshed and icon 2 is hidden below. With 4
                // rewards, a fourth icon is created.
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
                // Icons beyond the reward count are hidden, not destroyed, so a later SetInfo can
                // reuse them.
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
                // When no bracket covers this rank, every pooled icon is hidden.
                if (rewardsIcon != null)
                {
                    for (int i = 0; i < rewardsIcon.Count; i++)
                    {
                        rewardsIcon[i].gameObject.SetActive(false);
                    }
                }
                TDDebug.LogUI("LevelRankItem rank: " + info.rank + " has no reward, check range in GM.");
            }
        }
    }
}
