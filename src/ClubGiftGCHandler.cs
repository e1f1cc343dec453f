/// <summary>
/// 门派红包
/// </summary>
public class ClubGiftGCHandler
{
    /// <summary>
    /// 打开门派红包界面信息
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Load_Club_Gift_Info(GC_Load_Club_Gift_Info_Msg msg)
    {
        // Opening the red-packet view sets both counters and replaces all three gift lists from
        // this one message.
        ClubRedPacketDataCenter.UpdateCPSendTimes(msg.sendTimes);
        ClubRedPacketDataCenter.UpdateCPGetTimes(msg.getTimes);
        ClubRedPacketDataCenter.SetCPMyGiftInfoList(msg.myGiftInfoList);
        ClubRedPacketDataCenter.SetCPClubGiftInfoList(msg.clubGiftInfoList);
        ClubRedPacketDataCenter.SetCPRoleGiftInfoList(msg.roleGiftInfoList);
    }

    /// <summary>
    /// 刷新其他玩家领取门派红包
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Update_GetClubGift(GC_Update_GetClubGift_Msg msg)
    {
        // The operation type is passed together with the role gift list, and the data center
        // applies the change.
        ClubRedPacketDataCenter.UpdateCPRoleGiftInfoList(msg.operType, msg.roleGiftInfoList);
    }

    /// <summary>
    /// 刷新自己领取门派红包
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Update_MyGetClubGift(GC_Update_MyGetClubGift_Msg msg)
    {
        // Changes to the player's own claimed gifts go through a separate list update.
        ClubRedPacketDataCenter.UpdateCPMyGiftInfoList(msg.clubGiftInfoList);
    }

    /// <summary>
    /// 刷新门派红包
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Update_ClubGiftInfo(GC_Update_ClubGiftInfo_Msg msg)
    {
        ClubRedPacketDataCenter.UpdateCPClubGiftInfoList(msg.operType, msg.myGiftInfoList);
    }

    /// <summary>
    /// 发红包成功
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_SendClubGift(GC_SendClubGift_Msg msg)
    {
        // The success tip and the new send count come first. The reward preview uses the packet
        // chosen before sending, read from ChoosedSendPacketCtrl, and is skipped when none is set.
        UIPopTipsManager.PopText(StormLocalization.Get("ClubRedPackage_SendRP_Succeed"), true);
        ClubRedPacketDataCenter.UpdateCPSendTimes(msg.sendTimes);
        if(ClubRedPacketDataCenter.ChoosedSendPacketCtrl != null)
        {
            CommonRewardPanel.Clear();
            // Only the first reward slot of the chosen packet's fee data is shown.
            CommonRewardPanel.NewItem(ClubRedPacketDataCenter.ChoosedSendPacketCtrl.clubFeeTempData.rewardType1,
                ClubRedPacketDataCenter.ChoosedSendPacketCtrl.clubFeeTempData.rewardID1,
                ClubRedPacketDataCenter.ChoosedSendPacketCtrl.clubFeeTempData.rewardNum1);
            CommonRewardPanel.ShowList();
        }
        // The choose panel is closed whether or not a reward was shown.
        UIPanelManagerLocal.instance.ClosePanel("Club/ClubRedPacketSendChoosePanel", false);
    }

    /// <summary>
    /// 领取门派红包 
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_GetClubGift(GC_GetClubGift_Msg msg)
    {
        // The claim count is updated, then the reply's reward fills the shared reward list, which
        // is passed to the red-packet panel's pick animation.
        ClubRedPacketDataCenter.UpdateCPGetTimes(msg.getTimes);
        CommonRewardPanel.Clear();
        CommonRewardPanel.NewItem(msg.reward);
        ClubRedPacketPanel.Instance.PlayPickRPAnimation(CommonRewardPanel.rewardList);
        
        // Records the reward as a coin gain with DataEyeUtil under the "clubredpacket" source.
        DataEyeUtil.GetInstance().DataEyeCoinGain("clubredpacket", msg.reward);
    }

    /// <summary>
    /// 降序发红包玩家列表
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Show_RoleSendGiftRank(GC_Show_RoleSendGiftRank_Msg msg)
    {
        // One message type feeds two panels, chosen by rankType, and any other value opens
        // nothing.
        if(msg.rankType == (int)ClubRedPacketSortType.SendSort)//发红包
        {
            UIPanelManagerLocal.instance.OpenPanel("Club/ClubRPSendTotalRankPanel", msg);
        }
        else if(msg.rankType == (int)ClubRedPacketSortType.GetSort)//领红包
        {
            UIPanelManagerLocal.instance.OpenPanel("Club/ClubRPPickTotalRankPanel", msg);
        }
    }

    /// <summary>
    /// 红包领取排行
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Show_GiftRewardInfo(GC_Show_GiftRewardInfo_Msg msg)//(拉取红包记录)
    {
        UIPanelManagerLocal.instance.OpenPanel("Club/ClubRPPickRankListPanel", msg);
    }
}
