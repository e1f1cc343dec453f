/*
 * Reward page with three tabs, mapped by the constants to the honor, promotion and rank child
 * pages. Selecting a tab hides all three and shows the chosen one, fed with that tab's reward-type
 * list. curSelected remembers the last tab so UpdateData can redraw it. Hidden resets it to -1,
 * after which UpdateData falls back to tab 0.
 */
using UnityEngine;

public class UILadderRewardPage : MonoBehaviour
{
    public const int LABBER_REWARD_HONOR_PAGE = 0;
    public const int LABBER_REWARD_LEVELUP_PAGE = 1;
    public const int LABBER_REWARD_MATCH_PAGE = 2;

    public UIAnimTabCtrl tabCtrl;
    public UILabberHonorRewardChildPage rewardHonorChildPage;
    public UILabberPromotionRewardChildPage rewardPromotionChildPage;
    public UILabberRankRewardChildPage rewardRankChildPage;

    private int curSelected = -1;

    public void Show(int index)
    {
        gameObject.SetActive(true);
        tabCtrl.SelectTab(index);
    }

    public void UpdateData()
    {
        // Falls back to tab 0 when nothing has been selected since Hidden ran.
        if (curSelected < 0) curSelected = 0;
        tabCtrl.SelectTab(curSelected);
    }
        
    public void Hidden()
    {
        curSelected = -1;
        gameObject.SetActive(false);
    }

    public void OnTabSelected(int index)
    {
        curSelected = index;
        AllHidden();
        // Indices other than 0 to 2 leave all three child pages hidden.
        switch (index)
        {
            case LABBER_REWARD_HONOR_PAGE:
                rewardHonorChildPage.Show(LadderDataCenter.GetLadderMatchRewardListByType((int)EmLadderMatchRewardType.BasicReward));
                break;
            case LABBER_REWARD_LEVELUP_PAGE:
                rewardPromotionChildPage.Show(LadderDataCenter.GetLadderMatchRewardListByType((int)EmLadderMatchRewardType.PromotionReward));
                break;
            case LABBER_REWARD_MATCH_PAGE:
                rewardRankChildPage.Show(LadderDataCenter.GetLadderMatchRewardListByType((int)EmLadderMatchRewardType.RankReward));
                break;
        }
    }

    void AllHidden()
    {
        rewardHonorChildPage.Hidden();
        rewardPromotionChildPage.Hidden();
        rewardRankChildPage.Hidden();
    }
}
