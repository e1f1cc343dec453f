/*
 * Grid row for the donation list: stores the DonateRank and shows its zero-based grid index plus
 * one beside the donor's nickname.
 */
using UnityEngine;

/// <summary>
/// 军团捐助项
/// </summary>
public class ClubWorldBossDonateItem : UISuperGridItemCtrl
{
    public DonateRank donateRank;
    public UILabel lblRank;
    public UILabel lblName;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        donateRank = (DonateRank)data.mDataBase;        

        lblRank.text = (nDataIndex + 1) + "、";
        lblName.text = donateRank.nickname;
    }
}
