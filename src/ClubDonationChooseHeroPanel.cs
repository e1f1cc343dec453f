using UnityEngine;

/// <summary>
/// The player's hero fragments to ask the club for: the chip data reply lists them
/// (ClubDonationChooseHeroItem); a picked fragment goes on to the request message input.
/// </summary>
public class ClubDonationChooseHeroPanel : UIPanelCtrlBase
{
    public UISuperGrid debrisGrid;
    public GameObject debrisItem;

    protected override void _OnOpen(params object[] obj)
    {
        DynamicDataCenter.RequestData(EmDataType.CLUB_DONATION_DEBRISDATA, OnDebrisDataReceived, true);
        ClubCGMessage.CG_Show_ChipData();
    }

    protected override void _OnClose()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_DONATION_DEBRISDATA, OnDebrisDataReceived);
    }

    void OnDebrisDataReceived(params object[] paras)
    {
        if (paras.Length <= 0)
        {
            return;
        }
        GC_Show_ChipData_Msg msg = (GC_Show_ChipData_Msg)paras[0];
        debrisGrid.SetInfoList(msg.chipList, debrisItem);
        debrisGrid.SetCallBackFunction(gameObject, "OnDebrisItemClick");
    }

    public void OnDebrisItemClick(ClubDonationChooseHeroItem item)
    {
        UIPanelManagerLocal.instance.OpenPanel(UIPanelDefine.ClubDonationRequestInputPanle, item.debrisInfo.itemId);
        CloseClick();
    }
}
