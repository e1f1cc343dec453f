using UnityEngine;

/// <summary>
/// A red packet list from a reply: the picks of one packet (Club/ClubRPPickRankListPanel, from
/// its record button) or the club's ranking of senders (Club/ClubRPSendTotalRankPanel) or
/// pickers (Club/ClubRPPickTotalRankPanel), from the red packet panel's rank buttons.
/// </summary>
public class ClubRPRankPanel : UIPanelCtrlBase
{
    public UISuperGrid grid;
    public GameObject rankItem;

    protected override void _OnOpen(params object[] obj)
    {
        GC_Show_RoleSendGiftRank_Msg rankMsg = obj[0] as GC_Show_RoleSendGiftRank_Msg;
        if (rankMsg != null)
        {
            grid.SetInfoList(rankMsg.clubGiftRankList, rankItem);
        }
        else
        {
            grid.SetInfoList(((GC_Show_GiftRewardInfo_Msg)obj[0]).clubGiftRewardList, rankItem);
        }
    }
}
