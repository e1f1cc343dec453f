/*
 * Fills one cell of the level reward list from an ArmyBossRewardData: the level title, the icon,
 * and the not-available and received marks chosen by reward type. For rewards that are not
 * first-kill ones, it also shows how many times the level's reward has been received against the
 * cap for the club's level. Both of those numbers are kept in the public alreadyReceiveCount and
 * totalReceiveCount fields.
 */
using UnityEngine;

/// <summary>
/// 击杀项
/// </summary>
public class ClubWorldBossKillItemUI : UISuperGridItemCtrl
{
    public UISprite sprNot;
    public UIImageCtrl sprIcon;

    public UILabel lblName;
    //已领取
    public GameObject hadGetImg;
    //领取次数1/1
    public UILabel lblReceiveCount;
    /// <summary>
    /// 等级奖励数据
    /// </summary>
    public ClubBossDataCenter.ArmyBossRewardData rewardData;
    [HideInInspector]
    public int alreadyReceiveCount;
    [HideInInspector]
    public int totalReceiveCount ;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        base.SetInfo(data);
        if(data != null && data.mDataBase != null )
        {
            rewardData = (ClubBossDataCenter.ArmyBossRewardData)data.mDataBase;
            lblName.text = string.Format(StormLocalization.Get("Club_SendItemLevel"), rewardData.lv);
            sprIcon.SetImage(rewardData.iconID);
            // NotCanGet shows only the "not" sprite, HadGet shows both sprites, and any other type
            // hides both.
            if (rewardData.rwType == ClubBossDataCenter.ERewardType.EReward_NotCanGet)
            {
                sprNot.gameObject.SetActive(true);
                hadGetImg.SetActive(false);
            }
            else if (rewardData.rwType == ClubBossDataCenter.ERewardType.EReward_HadGet)
            {
                sprNot.gameObject.SetActive(true);
                hadGetImg.SetActive(true);
            }
            else
            {
                sprNot.gameObject.SetActive(false);
                hadGetImg.SetActive(false);
            }
            lblReceiveCount.gameObject.SetActive(!rewardData.isFirst);
            if (!rewardData.isFirst)
            {
                lblReceiveCount.text = string.Empty;
                // The cap is the clubNum of the template for the club's current level; with no
                // template the label stays empty and the two count fields keep their previous
                // values.
                int clubLv = ClubDataCenter.clubInfo.lv;
                ClubTemplateVO clubTmp = ClubTemplateVODataCenter.GetTemplateVO(clubLv);
                if (clubTmp != null)
                {
                    int receiveCount = ClubBossDataCenter.GetClubBossRewardAlreadyCount(rewardData.lv);
                    lblReceiveCount.text = string.Format(StormLocalization.Get("ClubDropsReceiveLimit"), receiveCount, clubTmp.clubNum);
                    alreadyReceiveCount = receiveCount;
                    totalReceiveCount = clubTmp.clubNum;
                }
            }
        }
    }

}
