/*
 * Fills one rank reward row from a ClubDodHeroRankTemplateVO. Ranks up to 3 use their own icon and
 * hide the rank text, while higher ranks show the shared icon with the text. Each of the three
 * reward slots whose type is nonzero becomes a RewardData, and the list goes to the award grid.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIClubShakeCubeClubRankItem : UISuperGridItemCtrl
{
    /// <summary>
    /// Entries 1 to 3 are picked directly by rank, and entry 4 is used for every rank above 3.
    /// </summary>
    public static string[] imageRankIcon = new string[]{ "bg_rank_01", "paihang_NO1_head", "paihang_NO2_head", "paihang_NO3_head", "bg_rank_01" };

    public ClubDodHeroRankTemplateVO awardData;
    public UILabel lblRank;
    public AwardGridCtrl awardGrid; //奖励
    public UISprite spriteRankIcon;
    public UISprite spriteRankBg;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        awardData = data.mDataBase as ClubDodHeroRankTemplateVO;
        if (awardData != null)
        {
            // The text is formatted for every rank, even when it is hidden below.
            lblRank.text = string.Format(StormLocalization.Get("Impress_Result_Rank{0}"),awardData.rank);
            // For example, rank 2 uses paihang_NO2_head with the text hidden, and rank 7 uses
            // bg_rank_01 with the text shown.
            if (awardData.rank > 3)
            {
                lblRank.gameObject.SetActive(true);
                spriteRankIcon.spriteName = imageRankIcon[4];
            }
            else
            {
                lblRank.gameObject.SetActive(false);
                spriteRankIcon.spriteName = imageRankIcon[awardData.rank];
            }
            spriteRankIcon.MakePixelPerfect();
            List<RewardData> tempLst = new List<RewardData>();
            RewardData rd = null;
            if (awardData.rewardType1 != 0)
            {
                // A new RewardData is made for each slot, so the list holds separate objects.
                rd = new RewardData();
                rd.rewardKind = awardData.rewardType1;
                rd.rewardId = awardData.rewardID1;
                rd.rewardCount = awardData.rewardNum1;
                tempLst.Add(rd);
            }
            if (awardData.rewardType2 != 0)
            {
                rd = new RewardData();
                rd.rewardKind = awardData.rewardType2;
                rd.rewardId = awardData.rewardID2;
                rd.rewardCount = awardData.rewardNum2;
                tempLst.Add(rd);
            }
            if (awardData.rewardType3 != 0)
            {
                rd = new RewardData();
                rd.rewardKind = awardData.rewardType3;
                rd.rewardId = awardData.rewardID3;
                rd.rewardCount = awardData.rewardNum3;
                tempLst.Add(rd);
            }
            awardGrid.ShowAwards(tempLst, false, false);
        }
    }
}
