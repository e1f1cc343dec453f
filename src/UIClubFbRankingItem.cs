/*
 * Fills one row of the club battle ranking grid from a ClubBattleRankInfo: rank, club name, level,
 * progress name, leader and member count. Ranks of 3 or less show an image and an icon picked by
 * rank from CommonDefine tables instead of the number label.
 */
using UnityEngine;

public class UIClubFbRankingItem : UISuperGridItemCtrl
{
    public UILabel rankLabel;
    public UIImageCtrl rankImage;
    public UIImageCtrl rankIcon;
    public UILabel clubName;
    public UILabel clubLevel;
    public UILabel clubProgress;
    public UILabel clubLeaderNameLabel;
    public UILabel clubMenberNumLabel;

    private ClubBattleRankInfo rankInfo;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        rankInfo = data.mDataBase as ClubBattleRankInfo;

        if (rankInfo != null)
        {
            if (rankInfo.rank <= 3)
            {
                rankLabel.gameObject.SetActive(false);
                rankImage.gameObject.SetActive(true);
                rankImage.SetImage(CommonDefine.RankingNum[rankInfo.rank]);
                rankIcon.SetImage(CommonDefine.RankingNumIcon[rankInfo.rank]);
            }
            else
            {
                rankLabel.gameObject.SetActive(true);
                rankImage.gameObject.SetActive(false);
                rankLabel.text = rankInfo.rank.ToString();
            }

        }
        Debug.Log("rank info "+ rankInfo.clubName+" "+rankInfo.level+" "+rankInfo.clubLordName+" "+rankInfo.clubPeopleNum);

        clubName.text = rankInfo.clubName;
        clubLevel.text = "LV." + rankInfo.level.ToString();


        ClubLevelTemplateVO vo = ClubLevelTemplateVODataCenter.GetTemplateVO(rankInfo.progress);
        // When no template matches the progress value, the error is logged and the progress label
        // keeps whatever text it already had.
        if(vo == null)
        {
            Debug.LogError("progress is "+rankInfo.progress);
        }
        else
        {
            clubProgress.text = StormLocalization.Get(vo.levelName);
        }

        clubLeaderNameLabel.text = rankInfo.clubLordName;
        // Shows members over the capacity of the club's level template: 12 members with a capacity
        // of 30 gives 12/30.
        clubMenberNumLabel.text = string.Format("{0}/{1}", rankInfo.clubPeopleNum, ClubTemplateVODataCenter.GetTemplateVO(rankInfo.level).clubNum);
    }
}
