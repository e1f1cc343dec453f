/*
 * Fills one row of the ranking-reward list from a ChallengeRankingTemplateVO: a localized rank
 * description and up to three reward icons. The row ID doubles as the rank for the top-three
 * lookup, so IDs up to 3 show CommonDefine's rank image and icon and hide the number object. Every
 * reward slot goes through RefreshIcon, which hides a slot whose item type is 0.
 */
using UnityEngine;


public class UIClimbRewardItemDetail : UISuperGridItemCtrl
{
    public ChallengeRankingTemplateVO rewardData;
    public UILabel rankLabel;
    public UIIconCtrl iconCtrl1;
    public UIIconCtrl iconCtrl2;
    public UIIconCtrl iconCtrl3;
    public UIImageCtrl rankImage;
    public UIImageCtrl rankIcon;
    public GameObject rankNumGo;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        rewardData = data.mDataBase as ChallengeRankingTemplateVO;
        if (rewardData != null)
        {
            if (rewardData.ID <= 3)
            {
                rankNumGo.SetActive(false);
                rankImage.gameObject.SetActive(true);
                rankImage.SetImage(CommonDefine.RankingNum[rewardData.ID]);
                rankIcon.SetImage(CommonDefine.RankingNumIcon[rewardData.ID]);
            }
            else
            {
                rankNumGo.SetActive(true);
                rankImage.gameObject.SetActive(false);
            }

            rankLabel.text = StormLocalization.Get(rewardData.depictID);

            RefreshIcon(rewardData.itemType1, rewardData.itemID1,rewardData.itemNum1, iconCtrl1);
            RefreshIcon(rewardData.itemType2, rewardData.itemID2, rewardData.itemNum2, iconCtrl2);
            RefreshIcon(rewardData.itemType3, rewardData.itemID3, rewardData.itemNum3, iconCtrl3);
        }
    }

    /// <summary>
    /// The icon is set up with -1 as its number and the label is then written here from itemcount
    /// via MUtils.FormatNumber. Slots are not packed, so a type-0 middle reward leaves a gap
    /// between the other two.
    /// </summary>
    private void RefreshIcon(int itemType,int itemId,int itemcount, UIIconCtrl icon)
    {
        if (itemType != 0)
        {
            icon.gameObject.SetActive(true);
            icon.SetInfo(itemId, itemType, -1);
            icon.lblNumber.text = MUtils.FormatNumber(itemcount);
        }
        else
        {
            icon.gameObject.SetActive(false);
        }
    }
}
