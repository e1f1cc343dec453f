/*
 * Fills one rank-reward row: it shows the bean's rewards in the grid and writes its rank range
 * into the label through a localized format string.
 */
using UnityEngine;

public class UILimitRecruitRewardRankRewardDetail : MonoBehaviour
{
    public AwardGridCtrl awardGrid;
    public UILabel rankLabel;

    public void SetInfo(LimitRecruitRankRewardBean bean, string localization)
    {
        rankLabel.text = GetRewardText(bean, localization);
    }

    private string GetRewardText(LimitRecruitRankRewardBean bean, string localization)
    {
        bool isOnlyOneRank = false;

        awardGrid.ShowAwards(bean.rewardList);

        // A single rank shows one number, e.g. min 1 and max 1 give "1", while min 4 and max 10
        // give "4~10".
        if (bean.minRank >= bean.maxRank)
        {
            isOnlyOneRank = true;
        }

        string rank;
        if (isOnlyOneRank)
        {
            rank = bean.minRank.ToString();
        }
        else
        {
            rank = string.Format("{0}~{1}", bean.minRank, bean.maxRank);
        }

        // The rank goes into {0}, and the extra two arguments are empty strings.
        return string.Format(StormLocalization.Get(localization), rank, string.Empty, string.Empty);
    }
}
