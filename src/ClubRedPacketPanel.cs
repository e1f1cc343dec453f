using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Club red packet panel: the packets the player can pick, the club's packets, the player's pick
/// records and the send and pick counts, kept current from ClubRedPacketDataCenter's events while
/// open. While it is open, a pick reply plays the opening animation through Instance and then
/// shows the rewards the reply put in the common reward list.
/// </summary>
public class ClubRedPacketPanel : UIPanelCtrlBase
{
    public static ClubRedPacketPanel Instance;

    public GameObject pickAnimObj;
    public float pickAnimTime = 1f;

    public UILabel lblSendTimes;
    public UILabel lblGetTimes;
    public UISuperGrid roleGiftGrid;
    public GameObject roleGiftItem;
    public UISuperGrid clubGiftGrid;
    public GameObject clubGiftItem;
    public UISuperGrid myGiftGrid;
    public GameObject myGiftItem;

    private List<RewardData> pickRewards;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        Instance = this;
        DynamicDataCenter.RequestData(EmDataType.CLUB_REDPACKET_SEND_TIMES, ShowTimes, true);
        DynamicDataCenter.RequestData(EmDataType.CLUB_REDPACKET_PICK_TIMES, ShowTimes, true);
        DynamicDataCenter.RequestData(EmDataType.CLUB_ROLE_REDPACKET_INFO, ShowRoleGifts, true);
        DynamicDataCenter.RequestData(EmDataType.CLUB_CLUB_REDPACKET_INFO, ShowClubGifts, true);
        DynamicDataCenter.RequestData(EmDataType.CLUB_MY_REDPACKET_INFO, ShowMyGifts, true);
    }

    protected override void _OnClose()
    {
        base._OnClose();
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_REDPACKET_SEND_TIMES, ShowTimes);
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_REDPACKET_PICK_TIMES, ShowTimes);
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_ROLE_REDPACKET_INFO, ShowRoleGifts);
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_CLUB_REDPACKET_INFO, ShowClubGifts);
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_MY_REDPACKET_INFO, ShowMyGifts);
        CancelInvoke("ShowPickRewards");
        pickAnimObj.SetActive(false);
        Instance = null;
    }

    void ShowTimes(params object[] objs)
    {
        lblSendTimes.text = string.Format("{0}/{1}", ClubRedPacketDataCenter.sendTimes, StaticDataCenter.GetClubConstVO().sendFeeLimit);
        lblGetTimes.text = string.Format("{0}/{1}", ClubRedPacketDataCenter.getTimes, StaticDataCenter.GetClubConstVO().getFeeLimit);
    }

    void ShowRoleGifts(params object[] objs)
    {
        roleGiftGrid.SetInfoList(ClubRedPacketDataCenter.roleGiftInfoList, roleGiftItem);
    }

    void ShowClubGifts(params object[] objs)
    {
        clubGiftGrid.SetInfoList(ClubRedPacketDataCenter.clubGiftInfoList, clubGiftItem);
    }

    void ShowMyGifts(params object[] objs)
    {
        myGiftGrid.SetInfoList(ClubRedPacketDataCenter.myGiftInfoList, myGiftItem);
    }

    /// <summary>
    /// Opens the choice of packet kinds to send while sends are left today.
    /// </summary>
    public void OnBtnSendClick()
    {
        if (ClubRedPacketDataCenter.IsSendTimesEnough())
        {
            UIPanelManagerLocal.instance.OpenPanel(UIPanelDefine.ClubRedPacketSendChoosePanel);
        }
    }

    public void OnBtnSendRankClick()
    {
        ClubGiftCGMessage.CG_Show_RoleSendGiftRank(RoleDataCenter.roleInfoData.roleInfoBean.clubId, (int)ClubRedPacketSortType.SendSort);
    }

    public void OnBtnPickRankClick()
    {
        ClubGiftCGMessage.CG_Show_RoleSendGiftRank(RoleDataCenter.roleInfoData.roleInfoBean.clubId, (int)ClubRedPacketSortType.GetSort);
    }

    public void PlayPickRPAnimation(List<RewardData> rewards)
    {
        pickRewards = rewards;
        pickAnimObj.SetActive(true);
        Invoke("ShowPickRewards", pickAnimTime);
    }

    void ShowPickRewards()
    {
        pickAnimObj.SetActive(false);
        if (pickRewards != null && pickRewards.Count > 0)
        {
            CommonRewardPanel.ShowList();
        }
    }
}
