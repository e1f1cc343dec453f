/*
 * Drives the growth fund panel. Opening it registers three DynamicDataCenter callbacks for show,
 * activate and award data, and closing it removes them. Each callback refreshes from
 * GrowthFundDataCenter: the buyer count, the activate or charge button, the reward grid, and the
 * claimed against total reward count. The buttons check VIP level and diamonds before sending the
 * activate request or opening the recharge panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 成长基金面板
/// </summary>
public class UIGrowthFundPanel : UIPanelCtrlBase
{
    public UISuperGrid grid;
    public GameObject itemPerfab;
    public UIButton activeBtn;
    public UILabel activeLabel;
    public UIButton chargeBtn;
    public UILabel getGoldLabel;
    public UILabel getGoldText;
    public UILabel buyPersonCount;
    public UITextureCtrl roleImage;

    /// <summary>
    /// Static, so the last activation state written by RefreshActive is shared by every instance;
    /// it is only updated when the VIP requirement is met.
    /// </summary>
    public static int isActive = 0;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);

        // Each callback registered here must be removed with the same method in _OnClose, or the
        // data center keeps calling a closed panel.
        DynamicDataCenter.RequestData(EmDataType.GROWTHFUND_SHOW, GrowthFundShow);
        DynamicDataCenter.RequestData(EmDataType.GROWTHFUND_ACTIVE, GrowthFundActive);
        DynamicDataCenter.RequestData(EmDataType.GROWTHFUND_AWARD, GrowthFundAward);

        if (roleImage != null)  //角色形象
        {
            roleImage.SetTexture(9000046);
        }
    }

    protected override void _OnClose()
    {
        base._OnClose();

        DynamicDataCenter.RemoveCallBack(EmDataType.GROWTHFUND_SHOW, GrowthFundShow);
        DynamicDataCenter.RemoveCallBack(EmDataType.GROWTHFUND_ACTIVE, GrowthFundActive);
        DynamicDataCenter.RemoveCallBack(EmDataType.GROWTHFUND_AWARD, GrowthFundAward);
    }

    protected override void _OnPause()
    {
        base._OnPause();
    }

    protected override void _OnResume()
    {
        base._OnResume();
        // Coming back from another panel asks again for the fund state, whose reply arrives
        // through GrowthFundShow.
        LevelupfundCGMessage.CG_Show_LevelUpFund(true);
    }

    /// <summary>
    /// 活动情况返回
    /// </summary>
    /// <param name="paras"></param>
    public void GrowthFundShow(params object[] paras)
    {
        if (paras.Length <= 0)
        {
            return;
        }
        GC_Show_LevelUpFund_Msg msg = paras[0] as GC_Show_LevelUpFund_Msg;
        buyPersonCount.text = string.Format(StormLocalization.Get("GrowthFundBuyPernsonCount"), MUtils.FormatNumber(msg.activeCount));
        RefreshActive(msg.isActive);
        RefreshGrid(GrowthFundDataCenter.GetGrowthFundList());
        RefreshBuyNum();
    }

    /// <summary>
    /// 激活
    /// </summary>
    /// <param name="paras"></param>
    public void GrowthFundActive(params object[] paras)
    {

        if (paras.Length <= 0)
        {
            return;
        }
        GC_Active_LevelUpFund_Msg msg = paras[0] as GC_Active_LevelUpFund_Msg;
        buyPersonCount.text = string.Format(StormLocalization.Get("GrowthFundBuyPernsonCount"), MUtils.FormatNumber(msg.activeCount));
        RefreshActive(msg.isActive);
        // Unlike GrowthFundShow, this reply does not refresh the claimed reward counter.
        RefreshGrid(GrowthFundDataCenter.GetGrowthFundList());
    }

    /// <summary>
    /// 领取
    /// </summary>
    /// <param name="paras"></param>
    public void GrowthFundAward(params object[] paras)
    {
        if (paras.Length <= 0)
        {
            return;
        }
        // Only the argument count is checked; the list is read again from GrowthFundDataCenter
        // instead of from the message.
        RefreshGrid(GrowthFundDataCenter.GetGrowthFundList());
        RefreshBuyNum();
    }

    /// <summary>
    /// 刷新激活按钮
    /// </summary>
    /// <param name="active"></param>
    public void RefreshActive(int active)
    {
        GrowthFundTemplateVO growthFundTemplateVO = GrowthFundTemplateVODataCenter.GetTemplateVO(1);
        int vipNeed = growthFundTemplateVO.vipLv;
        // VIP requirement comes from template 1; below it only the charge button shows, whatever
        // the activation state.
        if (RoleDataCenter.roleInfoData.roleInfoBean.vipLv < vipNeed)
        {
            activeBtn.gameObject.SetActive(false);
            activeLabel.gameObject.SetActive(false);
            chargeBtn.gameObject.SetActive(true);
        }
        else
        {
            chargeBtn.gameObject.SetActive(false);
            isActive = active;
            if (active == 0)      //未激活
            {
                activeBtn.gameObject.SetActive(true);
                activeLabel.gameObject.SetActive(false);
            }
            else if (active >= 1)
            {
                activeBtn.gameObject.SetActive(false);
                activeLabel.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// 更新领取元宝数
    /// </summary>
    public void RefreshBuyNum()
    {
        List<GrowthFundData> growthFundDatas = GrowthFundDataCenter.GetGrowthFundList();
        int getDiamandCount = 0;
        foreach (GrowthFundData growthFundData in growthFundDatas)
        {
            if (growthFundData.fundRewardInfo != null)
            {
                // An entry counts as claimed when fundRewardInfo is set, while the total below
                // sums every entry. For example, rewards 100, 200 and 300 with the first two
                // claimed print "300/600".
                getDiamandCount += growthFundData.growthTmplData.rewardCount;
            }
        }
        // With nothing claimed, the counter and its caption are hidden.
        if (getDiamandCount > 0)
        {
            getGoldLabel.gameObject.SetActive(true);
            getGoldText.gameObject.SetActive(true);
        }
        else
        {
            getGoldLabel.gameObject.SetActive(false);
            getGoldText.gameObject.SetActive(false);
        }
        int totalDiamand = 0;
        foreach (GrowthFundData growthFundData in growthFundDatas)
        {
            totalDiamand += growthFundData.growthTmplData.rewardCount;
        }
        getGoldLabel.text = string.Format("{0}/{1}", getDiamandCount, totalDiamand);
    }

    /// <summary>
    /// 刷新奖励列表
    /// </summary>
    /// <param name="list"></param>
    public void RefreshGrid(List<GrowthFundData> list)
    {
        if (list == null || list.Count == 0)
        {
            grid.ClearObjList(true);
            return;
        }
        // Sorts the list passed in, in place, using GrowthFundData's default ordering before the
        // grid is filled.
        list.Sort();
        grid.SetInfoList<GrowthFundData>(list, itemPerfab);
        // The handler is passed by name, so renaming OnGrowthFundItemClick means updating this
        // string.
        grid.SetCallBackFunction(this.gameObject, "OnGrowthFundItemClick");
    }

    private void OnGrowthFundItemClick(UIGrowthFundItemDetail itemDetail)
    {

    }

    /// <summary>
    /// 激活按钮点击回调
    /// </summary>
    public void OnActiveBtnClick()
    {
        GrowthFundTemplateVO growthFundTemplateVO = GrowthFundTemplateVODataCenter.GetTemplateVO(1);
        int vipNeed = growthFundTemplateVO.vipLv;
        int buy = growthFundTemplateVO.buy;
        // VIP level is checked before diamonds, so a player short on both sees the VIP tip.
        // Missing diamonds open the material origin panel for diamonds instead of sending the
        // request.
        if (RoleDataCenter.roleInfoData.roleInfoBean.vipLv < vipNeed)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("GrowthFund_vip_less"), true, "ffffff");
        }
        else if (RoleDataCenter.roleInfoData.roleResBean.diamond < buy)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", 0, EItemType.Diamond);
        }
        else
        {
            LevelupfundCGMessage.CG_Active_LevelUpFund(true);
        }
    }

    public void OnChargeBtnClick()
    {
        // When the recharge function is not open the click does nothing further.
        if (!RoleDataCenter.IsFunctionOpenedAndShowTips((int)EFunctionTempID.Recharge))
        {
            return;
        }
        UIPanelManagerLocal.instance.OpenPanel("City/RechargePanel");
    }
}
