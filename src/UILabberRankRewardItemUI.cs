/*
 * Grid item for one ranking reward bracket. Brackets up to 3 get the rank images and, if a
 * template exists, a head frame. The label shows either a single place or a range that starts
 * after lastCondition. Up to three reward icons are shown, and a visible head frame is moved 130
 * units to the right of the last visible icon.
 */
using UnityEngine;

public class UILabberRankRewardItemUI : UISuperGridItemCtrl
{
    public UILabel rankLabel;
    public UIIconCtrl iconCtrl1;
    public UIIconCtrl iconCtrl2;
    public UIIconCtrl iconCtrl3;
    public UIImageCtrl rankImage;
    public UIImageCtrl rankIcon;
    public UIImageCtrl headKuang;
    public GameObject rankNumGo;    // 4名或更靠后排名

    LadderMatchRewardData rewardData;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        rewardData = data.mDataBase as LadderMatchRewardData;
        if (rewardData != null)
        {
            // 名次
            if (rewardData.localData.rewardConditions <= 3)
            {
                rankNumGo.SetActive(false);
                rankImage.gameObject.SetActive(true);
                rankImage.SetImage(CommonDefine.RankingNum[rewardData.localData.rewardConditions]);
                rankIcon.SetImage(CommonDefine.RankingNumIcon[rewardData.localData.rewardConditions]);

                RankPictureTemplateVO vo = RankPictureTemplateVODataCenter.GetTemplateVO(rewardData.localData.rewardConditions);
                if (vo != null)
                {
                    headKuang.gameObject.SetActive(true);
                    headKuang.SetImage(vo.rankPictureID);
                }
                else
                {
                    headKuang.gameObject.SetActive(false);
                }
            }
            else
            {
                rankNumGo.SetActive(true);
                rankImage.gameObject.SetActive(false);
                headKuang.gameObject.SetActive(false);
            }

            //排名文本
            string rankLevelText = "";
            //如果2条件大于1才显示范围
            if (rewardData.localData.rewardConditions - rewardData.lastCondition > 1)
            {
                //设置排名区间
                rankLevelText = string.Format("{0}~{1}", rewardData.lastCondition + 1, rewardData.localData.rewardConditions);
            }
            else
            {
                rankLevelText = rewardData.localData.rewardConditions.ToString();
            }
            rankLabel.text = rankLevelText;
            // 刷新奖励
            RefreshIcon(rewardData.localData.rewardType1, rewardData.localData.rewardID1, rewardData.localData.rewardNum1, iconCtrl1);
            // The results for icons 2 and 3 decide where the frame goes. The first icon's result
            // is not needed.
            bool showId2 = RefreshIcon(rewardData.localData.rewardType2, rewardData.localData.rewardID2, rewardData.localData.rewardNum2, iconCtrl2);
            bool showId3 = RefreshIcon(rewardData.localData.rewardType3, rewardData.localData.rewardID3, rewardData.localData.rewardNum3, iconCtrl3);

            // If icon 2 is shown but icon 3 is not, the frame goes beside icon 2. If icon 2 is
            // hidden, it goes beside icon 1. If both are shown, the frame's position is left
            // untouched.
            if (headKuang.gameObject.activeSelf)
            {
                if (showId2)
                {
                    if (!showId3)
                    {
                        headKuang.transform.localPosition = new Vector3(iconCtrl2.transform.localPosition.x + 130, headKuang.transform.localPosition.y, 0);
                    }
                }
                else
                {
                    headKuang.transform.localPosition = new Vector3(iconCtrl1.transform.localPosition.x + 130, headKuang.transform.localPosition.y, 0);
                }
            }
        }
    }
    /// <summary>
    /// Returns true when the slot has a reward and its icon is shown, and false when type 0 hides
    /// it.
    /// </summary>
    private bool RefreshIcon(int itemType, int itemId, int itemcount, UIIconCtrl icon)
    {
        if (itemType != 0)
        {
            icon.gameObject.SetActive(true);

            icon.SetInfo(itemId,
            itemType,-1,null, true);

            icon.lblNumber.text = MUtils.FormatNumber(itemcount);
            return true;
        }
        else
        {
            icon.gameObject.SetActive(false);
            return false;
        }
    }


}
