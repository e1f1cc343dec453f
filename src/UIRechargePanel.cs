/*
 * Container panel for three tabs: VIP privileges, recharge and VIP gifts. On open it records the
 * VIP level the gift tab should show, selects a tab, hides the VIP score widget and requests the
 * daily VIP gift status. OnTabSelected sets the title and opens the chosen tab. Closing the panel
 * closes all three tabs.
 */
using UnityEngine;

public class UIRechargePanel : UIPanelCtrlBase
{
    public VipScoreCtrl vipScoreCtrl;

    public UILabel titleSprite;

    public UIAnimTabCtrl tabCtrl;

    private const int VIP_PRIVILEGE_TAB_INDEX = 0;
    private const int RECHARGE_TAB_INDEX = 1;
    private const int VIP_GIF_TAB_INDEX = 2;

    public UIRechargeTab rechargeTab;
    public UIVipPrivilegeTab vipPrivilegeTab;
    public UIVipGifTab vipGifTab;

    public GameObject objQQBluevip;
    public GameObject objQQYellowVip;

    //展示的vip信息等级
    private int vipDisplayLv;

    protected override void _OnOpen(params object[] objs)
    {
        // Defaults to the player's own VIP level; a second open argument overrides it.
        vipDisplayLv = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;

        int selected = 1;

        if (objs.Length > 0)
        {
            // The first argument is a tab index from 0 to 2; any other value keeps the default of
            // 1.
            switch ((int)objs[0])
            {
                case 0:
                    selected = VIP_PRIVILEGE_TAB_INDEX;
                    break;
                case 1:
                    selected = RECHARGE_TAB_INDEX;
                    break;
                case 2:
                    selected = VIP_GIF_TAB_INDEX;
                    break;
            }

            if (objs.Length > 1)
            {
                vipDisplayLv = (int)objs[1];
               
            }
        }
        // The selection is then set to the recharge tab, so that is the tab passed to SelectTab on
        // every open.
        selected = RECHARGE_TAB_INDEX;
        tabCtrl.SelectTab(selected);

        vipScoreCtrl.gameObject.SetActive(false);

        VipCGMessage.CG_Show_VipDailyGift(true);

        objQQBluevip.SetActive(false);
        objQQYellowVip.SetActive(false);
    }

    protected override void _OnClose()
    {
        base._OnClose();
        ClosePanel();
    }

    private void ClosePanel()
    {
        // All three tabs are closed whether or not they were opened. The privilege and gift tabs'
        // _OnClose do nothing; the recharge tab unregisters its callbacks.
        rechargeTab._OnClose();
        vipPrivilegeTab._OnClose();
        vipGifTab._OnClose();
    }

    public void OnTabSelected(int selected)
    {
        // Only the recharge tab gets the recharge title; both VIP tabs share the VIP title.
        titleSprite.text = StormLocalization.Get(selected == RECHARGE_TAB_INDEX ? "D_Function_recharge" : "D_Function_vip");
        if (selected == VIP_PRIVILEGE_TAB_INDEX)
        {
            vipPrivilegeTab._OnOpen();
        }
        else if (selected == RECHARGE_TAB_INDEX)
        {
            rechargeTab._OnOpen();
        }
        else if (selected == VIP_GIF_TAB_INDEX)
        {
            vipGifTab._OnOpen(vipDisplayLv);
        }
    }

    public void OnDailyGiftStatusUpdate()
    {
        // Forwards the update only while the gift tab's GameObject is active. A hidden tab reads
        // the status again when it next opens.
        if (vipGifTab.gameObject.activeSelf)
        {
            vipGifTab.OnDailyGiftStatusUpdate();
        }
    }

    public void OnClickQQBluevipBtn()
    {
        QQGameHallSDK.mInstance.PayBlueVip();
    }
}
