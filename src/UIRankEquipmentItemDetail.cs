/*
 * Fills an equipment or ornament ranking row from an EquipOrnamentsRankInfo. It reuses the labels
 * and SetRank inherited from UIRankItemDetail but does not call base.SetInfo, so rankData is not
 * set by this row. isOrnament only chooses which pair of localized keys formats the orange and
 * purple counts.
 */
using UnityEngine;

public class UIRankEquipmentItemDetail : UIRankItemDetail 
{
    public UILabel totalScoreLabel;
    public UILabel orangeCountLabel;
    public UILabel purpleCountLabel;
    /// <summary>
    /// Set per prefab. true selects the Ranking_*Ornament keys and false selects the
    /// Ranking_*Equipment keys.
    /// </summary>
    public bool isOrnament;

    public EquipOrnamentsRankInfo equipOrnamentRankInfo;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        equipOrnamentRankInfo = data.mDataBase as EquipOrnamentsRankInfo;
        // An entry of another type leaves the row exactly as it was.
        if (equipOrnamentRankInfo == null)
        {
            return;
        }
        totalScoreLabel.text = equipOrnamentRankInfo.score.ToString();
        if (isOrnament)
        {
            orangeCountLabel.text = string.Format(StormLocalization.Get("Ranking_OrangeOrnament"), equipOrnamentRankInfo.orange);
            purpleCountLabel.text = string.Format(StormLocalization.Get("Ranking_PurpleOrnament"), equipOrnamentRankInfo.purple);
        }
        else
        {
            orangeCountLabel.text = string.Format(StormLocalization.Get("Ranking_OrangeEquipment"), equipOrnamentRankInfo.orange);
            purpleCountLabel.text = string.Format(StormLocalization.Get("Ranking_PurpleEquipment"), equipOrnamentRankInfo.purple);
        }

        // SetRank switches between icon and number. For example, rank 3 shows an icon and rank 12
        // shows "12".
        SetRank(equipOrnamentRankInfo.rank);

        bluevipCtrl.SetBlueVipInfo(equipOrnamentRankInfo.showBuleVipLevel, equipOrnamentRankInfo.showBuleVipState, equipOrnamentRankInfo.showYellowVipLevel, equipOrnamentRankInfo.showYellowVipState);

        levellabel.text = "LV."+ equipOrnamentRankInfo.lv;
        nameLabel.text = SystemDataCenter.CombineClubAndName(equipOrnamentRankInfo.name, equipOrnamentRankInfo.clubFlag);
        fightLabel.text = equipOrnamentRankInfo.fightPower.ToString();
        headImage.SetImage(equipOrnamentRankInfo.image);
        vipCtrl.SetVIP(equipOrnamentRankInfo.vip);
        headFrameCtrl.SetHeadIconFrame(equipOrnamentRankInfo.roleKey);
    }
}
