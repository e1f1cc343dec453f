/*
 * Result dialog for a payment attempt. The success button acts on mMode: a normal payment reports
 * success to RechargeManager, and the two blue-VIP modes ask the active platform SDK to refresh
 * VIP info, with renewal passing true. Either button then closes the dialog.
 */
using UnityEngine;

public class RechargeResultPanel : UIPanelCtrlBase
{
    public RECHARGE_MODE mMode;

    public void OnSuccessBtnClick()
    {
        if (mMode == RECHARGE_MODE.NORMAL_PAY)
            RechargeManager.GetInstance().OnBuySuccess("user click");
        else if (mMode == RECHARGE_MODE.QQ_BLUE_VIP_PAY)
        {
            QQGameHallSDK sdk = (QQGameHallSDK)PlatformManager.activePlatform;
            sdk.SendBluevipInfoRequest(false);
        }
        else if (mMode == RECHARGE_MODE.QQ_BLUE_VIP_RENEWAL)
        {
            QQGameHallSDK sdk = (QQGameHallSDK)PlatformManager.activePlatform;
            sdk.SendBluevipInfoRequest(true);
        }
        CloseClick();
    }

    public void OnFailBtnClick()
    {
        CloseClick();
    }

    public override void CloseClick()
    {
        base.CloseClick();
        // Reset after closing, so the next open defaults to a normal payment unless mMode is set
        // again.
        mMode = RECHARGE_MODE.NORMAL_PAY;
    }
}
