/*
 * Fills one rank-grid item for a club: a localized rank string, the club name cut to 11 with
 * "...", and the image count prefixed with "x".
 */
using UnityEngine;

public class UIDiceClubRankItemCtrl : UISuperGridItemCtrl
{
    [HideInInspector]
    public ClubDiceRankBean rankData;

    /**排名文本 */
    public UILabel lblRank;
    /**工会名字文本 */
    public UILabel lblClubName;
    /**摇骰子获得头像数量 */
    public UILabel lblImgCount;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        rankData = (data.mDataBase as ClubDiceRankBean);
        // Data that is not a ClubDiceRankBean leaves the labels as they were.
        if (rankData == null) { return; }

        if (rankData != null)
        {
            lblRank.text = string.Format(StormLocalization.Get("Impress_Result_Rank{0}"), rankData.rank);
            lblClubName.text = MUtils.TruncateString( rankData.clubName, 11, "...");
            lblImgCount.text = "x" + rankData.clubImageCount.ToString();
        }
    }

}
