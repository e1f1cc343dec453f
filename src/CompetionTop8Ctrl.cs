/*
 * Fills an eight-player knockout bracket view. SetData first picks which title labels and
 * countdown to show from the review flag and the competition status, then hands the battle list to
 * SetTop8Result. SetTop8Result turns the list into one slot per group number, with null where a
 * group has no battle. Slots 0–3 go to the four couples, and semifinal slots 4 and 5 go to the
 * couples on each half. Slot 6 is read as the final and picks the champion and the line colour.
 */
using UnityEngine;
using System.Collections.Generic;

public class CompetionTop8Ctrl : MonoBehaviour
{
    public CompetitionFightCouple[] top8CoupleArray;
    public CompetitionRoleCtrl championRoleCtrl;
    public UISprite[] lineArray;
    public UILabel lblTitle; // 标题信息
	public UILabel lblTitle1; // 标题信息
	public UILabel lblTitle2; // 标题信息
    public UICountDownTimer lblTime; // 倒计时
    /// <summary>
    /// In review mode only lblTitle1 and the localized review text show. Otherwise the countdown
    /// always runs, naming "TimeOver" on this object as its callback, and lblTitle2 is shown only
    /// when the status is not SIGNUP_END.
    /// </summary>
    public void SetData(List<ContestBattleInfo> battleResultInfoList, bool isReview)
    {
        if (isReview)
		{
			lblTime.gameObject.SetActive(false);
			lblTitle.gameObject.SetActive(false);
			lblTitle1.gameObject.SetActive(true);
			lblTitle2.gameObject.SetActive(false);
			lblTitle1.text = StormLocalization.Get("Competition_yesterdayReview");
		}
		else
		{
			lblTitle.gameObject.SetActive(true);
			lblTitle1.gameObject.SetActive(false);
			lblTitle.text = CompetitionDataCenter.GetCurFightstateDes();
			if (CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_SIGNUP_END)
			{
				lblTime.gameObject.SetActive(true);
				lblTitle2.gameObject.SetActive(false);
				lblTime.StartCountDown(CompetitionDataCenter.GetCountDownTime(), base.gameObject, "TimeOver", UICountDownTimer.TimerType.SystemTime);
			}
			else
			{
				lblTime.gameObject.SetActive(true);
				lblTitle2.gameObject.SetActive(true);
				lblTitle2.text = StormLocalization.Get("Competition_knockoutBattle_Doing");
				lblTime.StartCountDown(CompetitionDataCenter.GetCountDownTime(), base.gameObject, "TimeOver", UICountDownTimer.TimerType.SystemTime);
			}
		}
		SetTop8Result(battleResultInfoList);
    }
    void SetTop8Result(List<ContestBattleInfo> knockoutResoult)
    {
        List<ContestBattleInfo> battleResult = new List<ContestBattleInfo>();  //第几场比赛 没有就为空

		// An empty list yields four null slots, so the couples get empty quarter entries, and
		// because the count is below 7 the champion is cleared.
		if(knockoutResoult.Count == 0)
		{
			//添加4场直接进决赛的 
			for(int i = 0; i < 4;++i)
			{
				battleResult.Add(null);
			}
		}else
		{
		    // Group numbers are used as 1-based slot numbers, with the last entry's group taken as
		    // the highest. For example, groups {1,2,4} give step 4 and slots [b1,b2,null,b4]. Only
		    // the first battle found for each group is kept.
		    int step = knockoutResoult[knockoutResoult.Count-1].group;
		    for (int i = 1; i <= step; i++)
		    {
		        bool isNo = true;
		        for (int j = 0; j < knockoutResoult.Count; j++)
		        {
		            if (knockoutResoult[j].group == i)
		            {
		                battleResult.Add(knockoutResoult[j]);
		                isNo = false;
		                break;
		            }
		        }
		        if (isNo)
		            battleResult.Add(null);
            }
		}

        // Each couple gets its own quarter match followed by its half's semifinal. With six slots,
        // fightResult[0] = [s0,s4] and fightResult[3] = [s3,s5]. Slot 6 is not passed to any
        // couple.
        List<ContestBattleInfo>[] fightResult = new List<ContestBattleInfo>[]
        {
            new List<ContestBattleInfo>(),new List<ContestBattleInfo>(),new List<ContestBattleInfo>(),new List<ContestBattleInfo>()
        };

        int beginCount = battleResult.Count;
        for (int i = 0; i < beginCount; i++)
        {
            if (i < 4)
            {
                fightResult[i].Add(battleResult[i]);
            }
            else if (i == 4)
            {
                for (int j = 0; j < 2; j++)
                {
                    fightResult[j].Add(battleResult[i]);
                }
            }
            else if (i == 5)
            {
                for (int j = 2; j < 4; j++)
                {
                    fightResult[j].Add(battleResult[i]);
                }
            }
        }

        // top8CoupleArray must have no more than four entries, since fightResult has only four
        // lists.
        for (int i = 0; i < top8CoupleArray.Length; i++)
        {
            top8CoupleArray[i].SetData(fightResult[i]);
        }
        // Fewer than seven slots means there is no final yet, so the champion is cleared and lines
        // use colour entry 0. Otherwise entry 2 is used.
        if (battleResult.Count < 7)
        {
            championRoleCtrl.SetData(null,-1);
            CompetitionFightCouple.SetLinesColor(lineArray,CompetitionFightCouple.lineColorSpriteName[0]);
        }
        else
        {
            CompetitionFightCouple.SetLinesColor(lineArray,CompetitionFightCouple.lineColorSpriteName[2]);
            // A winuid of 0 means the final has no winner yet.
            if (battleResult[6] == null || battleResult[6].winuid == 0)
            {
                championRoleCtrl.SetData(null,-1);
            }
            else
            {
                ContestRoleInfo bestRole = null;
                // Both listed roles are checked against winuid. If neither matches, bestRole stays
                // null. The winLose value 2 makes CompetitionRoleCtrl show neither win nor lose
                // mark.
                for (int i = 0; i < 2; i++)
                {
                    if (battleResult[6].contestRoleList[i].roleKey == battleResult[6].winuid)
                    {
                        bestRole = battleResult[6].contestRoleList[i];
                    }
                }
                championRoleCtrl.SetData(bestRole, 2, battleResult[6].battleinfoid);
            }
            
        }
    }

    void SetTop2Result(ContestBattleInfo info, bool isLeft, long winID = 0)
    {
    }

    /// <summary>
    /// A winner whose roleKey matches the first listed role whitens lineArray[0] and greys
    /// lineArray[1]. Any other positive winuid does the reverse.
    /// </summary>
    void SetChampion(ContestBattleInfo info)
    {
        if (info == null)
        {
            championRoleCtrl.SetData(null,-1);
            return;
        }
        if (info.winuid > 0)
        {
            championRoleCtrl.SetData(GetWinRole(info), 1);
            if (info.winuid == info.contestRoleList[0].roleKey)
            {
                lineArray[0].color = Color.white;
                lineArray[1].color = Color.gray;
            }
            else
            {
                lineArray[0].color = Color.gray;
                lineArray[1].color = Color.white;
            }
        }
        else
        {
            championRoleCtrl.SetData(null, -1);
        }
    }

    /// <summary>
    /// Returns the second role whenever the first does not match winuid, without checking the
    /// second.
    /// </summary>
    ContestRoleInfo GetWinRole(ContestBattleInfo info)
    {
        if (info.winuid == info.contestRoleList[0].roleKey)
        {
            return info.contestRoleList[0];
        }
        else
        {
            return info.contestRoleList[1];
        }
    }

    /// <summary>
    /// Returns true only if the info's first role is the winner of an even-indexed battle. The scan
    /// covers indices 0 to 4 and stops after index 4 is checked.
    /// </summary>
    bool isLeft(List<ContestBattleInfo> knockoutResoult, ContestBattleInfo info)
    {
        int index = 0;
        foreach (ContestBattleInfo item in knockoutResoult)
        {
            if(info.contestRoleList[0].roleKey == item.winuid && index%2 == 0)
            {
                return true;
            }
            if (index >= 4)
            {
                break;
            }
            index++;
        }
        return false;
    }
}
