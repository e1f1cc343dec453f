/*
 * Models two kinds of club list entries: a contribution offer with a done flag, and a score-reward
 * tier. For the tier, UpdateClubScroeRewardState recomputes the claim state and claim count from
 * the club's level, score, claimed list and per-level counts.
 */
using System.Collections.Generic;
using UnityEngine;

public class ClubContributionData
{
    public OfferTemplateVO tmpl;
    public bool isFinish;
}

public class ClubScoreData
{
    public ClubScoreTemplateVO tmpl;
    public ClubScoreRewardState state;
    public float scorePercent;
    public int fetchedTimes;

    /// <summary>
    /// 根据积分信息 更新当前领取状态	
    /// </summary>
    /// <param name="lv">家族等级</param>
    /// <param name="clubScore">家族积分</param>
    /// <param name="rewardScoreList">领取清单</param>
    public void UpdateClubScroeRewardState(int lv, int clubScore, List<int> rewardScoreList,List<BoxInfo> fetchedTimesList)
    {
        // With no template it logs an error and returns, leaving state and fetchedTimes untouched.
        if (tmpl == null)
        {
            Debug.LogError("ClubScoreTemplateVO tmpl is null");
            return;
        }

        // The claimed check comes first, so a claimed tier stays Finished whatever the score.
        // Unclaimed with scoreGrade 500: a clubScore of 600 gives Reached, and 400 gives UnReach.
        if (rewardScoreList.Contains(tmpl.scoreID))
        {
            state = ClubScoreRewardState.Finished;
        }
        else if (tmpl.scoreGrade <= clubScore)
        {
            state = ClubScoreRewardState.Reached;
        }
        else
        {
            state = ClubScoreRewardState.UnReach;
        }
        // Resets before the scan. With several entries for the same lv, the last one wins; with
        // none, the count stays 0.
        fetchedTimes = 0;
        for (int i = 0; i < fetchedTimesList.Count; i++)
        {
            if (fetchedTimesList[i].lv == lv)
            {
                fetchedTimes = fetchedTimesList[i].num;
            }
        }
    }
}
