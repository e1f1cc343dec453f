/*
 * Shows a confirmation panel for resetting a stage's attempts or buying extra elite or nightmare
 * attempts. _OnOpen only works out the wave, the level and the mode, then asks for battlefield
 * level data with OnWaveInfoUpdated as the callback. The callback decides whether the stage is
 * elite, nightmare or normal and fills in the texts. It takes the remaining count as the VIP
 * allowance minus the uses so far, switches the button groups and looks up the diamond cost of the
 * next use. The OK handler reads the remainTimes and cost fields that the callback leaves behind,
 * and _OnClose removes the callback.
 */
using UnityEngine;

public class FbResetUIPanel : UIPanelCtrlBase
{
    /// <summary>
    /// 重置普通副本
    /// </summary>
    public const int NormalReset = 1;

    /// <summary>
    /// 购买精英副本次数
    /// </summary>
    public const int EliteBuy = 2;

    public const int DailyBuy = 3;

    /// <summary>
    /// 重置精英副本
    /// </summary>
    public const int EliteReset = 4;

    /// <summary>
    /// 购买噩梦副本次数
    /// </summary>
    public const int NightmareBuy = 5;

    /// <summary>
    /// 重置噩梦副本
    /// </summary>
    public const int NightmareReset = 6;

    public UILabel labelTitle;

    public UILabel labelBuyTip;

    public UILabel lableCost;

    /// <summary>
    /// 玩家VIP信息控件
    /// </summary>
    public UIVIPCtrl vipCtrl;

    /// <summary>
    /// VIP权限信息控件
    /// </summary>
    public VipPrivilegeTipCtrl vipPrivilegeCtrl;

    /// <summary>
    /// 剩余重置次数
    /// </summary>
    public UILabel labelRemainResetTimes;

    public GameObject normalOkBtn;

    public GameObject rechargeBtn;

    public GameObject canBuyGroup;

    public GameObject cannotBuyGroup;

    public UILabel cannotBuyTip;

    /// <summary>
    /// 波次静态数据
    /// </summary>
    private WaveInfo waveData;

    private int curlevelID;

    private int curwaveID;

    /// <summary>
    /// 是否重置，否则购买
    /// </summary>
    private bool isReset;

    /// <summary>
    /// 剩余次数
    /// </summary>
    private int remainTimes;

    private int cost;

    /// <summary>
    /// 是精英副本
    /// </summary>
    private bool isElite;

    /// <summary>
    /// 是噩梦副本
    /// </summary>
    private bool isNightmare;

    protected override void _OnOpen(params object[] obj)
    {
        // There are two argument shapes. Three arguments give level id, wave id and mode.
        // Otherwise obj[0] picks the wave: maxWaveEssence for EliteBuy, maxHardWave for anything
        // else. The level is then the wave divided by 100, so wave 1203 gives level 12. In both
        // shapes isReset is true only when the mode equals NormalReset.
        if(obj.Length == 3)
        {
            curlevelID = (int)obj[0];
            curwaveID = (int)obj[1];
            isReset = ((int)obj[2] == NormalReset);
        }
        else
        {
            curwaveID = ((int)obj[0] == EliteBuy) ?
                RoleDataCenter.roleInfoData.roleWarBean.maxWaveEssence : RoleDataCenter.roleInfoData.roleWarBean.maxHardWave;
            curlevelID = curwaveID / 100;
            isReset = ((int)obj[1] == NormalReset);
        }

        // These values hold until the callback runs, so pressing OK before the data arrives hits
        // the zero-remaining branch.
        cost = 9999;
        remainTimes = 0;
        // The callback is removed in _OnClose, so it does not fire after the panel closes.
        DynamicDataCenter.RequestData(EmDataType.BATTLE_FIELD_LEVEL_INFO, OnWaveInfoUpdated, true);
    }

    protected override void _OnClose()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.BATTLE_FIELD_LEVEL_INFO, OnWaveInfoUpdated);
    }

    private void OnWaveInfoUpdated(params object[] objs)
    {
        string tempStr1 = string.Empty;
        string tempStr2 = string.Empty;
        string tempStr3 = string.Empty;

        // When no template is found, the texts stay empty and both flags stay false, so the code
        // below treats the stage as normal.
        BattleNormalSetVO templetevo = StaticDataCenter.GetBattleNormalTemplate(curwaveID);

        isElite = false;
        isNightmare = false;
        if(templetevo != null)
        {
            isElite = EnumCollection.IsElite(templetevo);
            isNightmare = EnumCollection.IsNightmare(templetevo);
            if(isReset)
            {
                tempStr1 = StormLocalization.Get("FB_InstanceResetting");
                tempStr2 = StormLocalization.Get("FB_ResetInstanceTip");
                tempStr3 = StormLocalization.Get("FB_RemainResetTimes");

                // Elite takes priority over nightmare, and anything else counts as normal.
                vipPrivilegeCtrl.vipPrivilege = (isElite ? 
                    EmVipPriVilege.EliteInstanceResetTimes : (isNightmare ? EmVipPriVilege.NightmareInstanceResetTimes : EmVipPriVilege.NormalInsanceResetTimes));
                vipPrivilegeCtrl.tipTextTemplateID = "FB_HigherVIPMoreResetTimes";
            }
            else
            {
                tempStr1 = StormLocalization.Get("FB_InstanceBuyTitle");
                tempStr2 = StormLocalization.Get("FB_BuyEliteTip");
                tempStr3 = StormLocalization.Get("FB_RemainBuyTimes");

                // Buy mode uses the elite buy-times privilege for the VIP tip whatever the stage
                // kind.
                vipPrivilegeCtrl.vipPrivilege = EmVipPriVilege.EliteInstanceBuyTimes;
                vipPrivilegeCtrl.tipTextTemplateID = "id_item_vip_explain";
            }
        }

        labelTitle.text = tempStr1;
        labelBuyTip.text = tempStr2;
        int rechargeVIP = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;
        vipCtrl.SetVIP(rechargeVIP);
        vipPrivilegeCtrl.SetCtrl();


        // The wave data supplies resetTimes, the per-wave reset count used below.
        if(isElite)
        {
            waveData = BattleFieldDataCenter.GetSpecialBattleWaveInfoByID(curwaveID);
        }
        else if(isNightmare)
        {
            waveData = BattleFieldDataCenter.GetNightmareBattleWaveInfoByID(curwaveID);
        }
        else
        {
            waveData = BattleFieldDataCenter.GetWaveStateInfo(curlevelID, curwaveID);
        }

        // The lookup uses vipLv + 1, so a VIP 0 player reads entry 1. If nothing is found, the
        // method returns and leaves the count label, buttons and cost as they were.
        VipPrivilegeTemplateVO vipTemplate =
            VipPrivilegeTemplateVODataCenter.GetTemplateVO(rechargeVIP + 1, true);

        if(vipTemplate == null)
        {
            return;
        }

        // Remaining is the allowance minus the uses so far. For example, an allowance of 3 with
        // resetTimes 1 gives 2 and shows "2/3". In buy mode for a normal stage neither branch
        // runs, so remainTimes keeps its prior value (0 after _OnOpen) and the total is 0.
        int totalTims = 0;
        if(isReset)
        {
            if(isElite)
            {
                remainTimes = vipTemplate.replicaReset3 - (int)waveData.resetTimes;
                totalTims = vipTemplate.replicaReset3;
            }
            else if(isNightmare)
            {
                remainTimes = vipTemplate.hardReset2 - (int)waveData.resetTimes;
                totalTims = vipTemplate.hardReset2;
            }
            else
            {
                remainTimes = vipTemplate.replicaReset - (int)waveData.resetTimes;
                totalTims = vipTemplate.replicaReset;
            }
        }
        else
        {
            if(isElite)
            {
                remainTimes = vipTemplate.replicaReset2 - RoleDataCenter.roleInfoData.roleWarBean.eleteWaveBuyTimes;
                totalTims = vipTemplate.replicaReset2;
            }
            else if(isNightmare)
            {
                remainTimes = vipTemplate.hardReset1 - RoleDataCenter.roleInfoData.roleWarBean.hardWaveBuyTimes;
                totalTims = vipTemplate.hardReset1;
            }
        }

        string tempStr4 = string.Empty;
        // The prefix is an NGUI color tag and "[-]" closes it. tempStr3 is a localized format
        // whose {0} receives this colored "remaining/total" text.
        if(remainTimes > 0)
        {
            tempStr4 = string.Format("{0}{1}/{2}[-]", "[5eff19]",
                remainTimes, totalTims);
        }
        else
        {
            tempStr4 = string.Format("{0}{1}/{2}[-]", "[ff1800]",
                remainTimes, totalTims);
        }

        labelRemainResetTimes.text = string.Format(tempStr3, tempStr4);

        // 设置按钮状态
        normalOkBtn.SetActive(remainTimes > 0);
        rechargeBtn.SetActive(remainTimes <= 0);
        canBuyGroup.SetActive(remainTimes > 0);
        cannotBuyGroup.SetActive(remainTimes <= 0);

        // 设置消耗
        if(remainTimes > 0)
        {
            // The cost is looked up for the next use, at index uses so far + 1. For example, after
            // 2 resets the template for reset number 3 gives useUp. If no template matches,
            // including buy mode on a normal stage, the cost stays 9999.
            cost = 9999;
            BattleResetTemplateVO template = null;
            if(isReset)
            {
                if(isElite)
                {
                    template = StaticDataCenter.GetBattleResetTemplate(
                        EliteReset, (int)waveData.resetTimes + 1);
                }
                else if(isNightmare)
                {
                    template = StaticDataCenter.GetBattleResetTemplate(
                        NightmareReset, (int)waveData.resetTimes + 1);
                }
                else
                {
                    template = StaticDataCenter.GetBattleResetTemplate(
                        NormalReset, (int)waveData.resetTimes + 1);
                }
            }
            else if(isNightmare)
            {
                template = StaticDataCenter.GetBattleResetTemplate(
                    NightmareBuy, RoleDataCenter.roleInfoData.roleWarBean.hardWaveBuyTimes + 1);
            }
            else if(isElite)
            {
                template = StaticDataCenter.GetBattleResetTemplate(
                    EliteBuy, RoleDataCenter.roleInfoData.roleWarBean.eleteWaveBuyTimes + 1);
            }
            if(template != null)
            {
                cost = template.useUp;
            }
            lableCost.text = cost.ToString();
        }
        else
        {
            if(isReset)
            {
                cannotBuyTip.text = StormLocalization.Get("FB_ResetTimesIsZero");
            }
            else
            {
                cannotBuyTip.text = StormLocalization.Get("FB_BuyTimesIsZero");
            }
        }
    }

    public void OnCancelBtnClicked()
    {
        CloseClick();
    }

    public void OnOkBtnClicked()
    {
        // The checks run in order: remaining uses, then diamonds against cost, then which request
        // to send. The panel closes afterwards in every branch, including when only a tip was
        // shown.
        if(remainTimes <= 0)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("FB_0ResetTimes"), true, "ffffff");
        }
        else if(cost > RoleDataCenter.roleInfoData.roleResBean.diamond)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Id_General_InsufficientDiamond"), true, "ffffff");
        }
        else if(isReset)
        {
            WarCGMessage.CG_Reset_WaveInfo(curwaveID, true);
        }
        else if(isElite)
        {
            WarCGMessage.CG_Buy_EliteWaveTimes(true);
        }
        else if(isNightmare)
        {
            WarCGMessage.CG_Buy_HardWaveTimes(true);
        }
        CloseClick();
    }

    public void OnRechareBtnClicked()
    {
        // The panel closes before the recharge panel opens.
        CloseClick();
        UIPanelManagerLocal.instance.OpenPanel("City/RechargePanel");
    }

    public void OnHigherVIPMoreTimesClicked()
    {
        CloseClick();
        // This opens the same recharge panel but passes 0 as an extra open argument.
        UIPanelManagerLocal.instance.OpenPanel("City/RechargePanel", 0);
    }
}
