using UnityEngine;

/// <summary>
/// The club's fragment donation: the members' fragment requests (ClubDonationItem, whose button
/// donates), the names of those who donated to the player, and the rolling donation log. The
/// donate data reply fills it; the request button starts a request of the player's own.
/// </summary>
public class ClubDonationPanel : UIPanelCtrlBase
{
    public UISuperGrid requestGrid;
    public GameObject requestItem;
    public UISuperGrid receiveGrid;
    public GameObject receiveItem;
    public UICirculationRollingList logList;

    protected override void _OnOpen(params object[] obj)
    {
        DynamicDataCenter.RequestData(EmDataType.CLUB_DONATION_MAINDATA, OnMainDataReceived, true);
        ClubCGMessage.CG_Show_DonateData();
    }

    protected override void _OnClose()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_DONATION_MAINDATA, OnMainDataReceived);
        logList.Stop();
    }

    void OnMainDataReceived(params object[] paras)
    {
        if (paras.Length <= 0)
        {
            return;
        }
        GC_Show_DonateData_Msg msg = (GC_Show_DonateData_Msg)paras[0];
        requestGrid.SetInfoList(msg.requestList, requestItem);
        receiveGrid.SetInfoList(msg.nameList, receiveItem);
        logList.SetList(msg.infoList.Count, msg.infoList);
    }

    public void OnRequestBtnClick()
    {
        UIPanelManagerLocal.instance.OpenPanel(UIPanelDefine.ClubDonationChooseHeroPanel);
    }
}
