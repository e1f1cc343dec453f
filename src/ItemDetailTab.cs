/*
 * Shows details for the selected bag entry, which can be equipment, an item, an equipment fragment
 * or a hero fragment, and handles the use and sell buttons. RefreshDetail stores the entry and
 * sets currentDisplayTab to 0, 1 or 2; onUseClick only reaches UseItem on tab 1, which covers
 * items and hero fragments. UseItem either composes hero fragments or runs the item checks (level,
 * shield, function unlock) before opening a panel, starting synthesis or sending a use message.
 * Only the pet essence item gets a countdown, whose expiry handler is TimeOver.
 */
using UnityEngine;
using System;

public class ItemDetailTab : MonoBehaviour
{

    /// <summary>
    /// Holds any entry passed in; an unrecognized type is still stored, but the panel is hidden.
    /// </summary>
    public object currentDataInfo;

    //当前显示的是什么
    private int currentDisplayTab;

    public UILabel nameLable;

    public UILabel description;

    public UICountDownTimer timeRemainTimer;
    public UILabel timeRemain;
    public UIIconCtrl icon;
    public UIButton3 useButton;
    public UIButton3 sellButton;
    public UIBagPanel bag;
    public UIButtonCustomMessage detailBtnMsger;

    public void RefreshDetail(object info)
    {
        currentDataInfo = info;
        if (info is EquipDataInfo)
        {
            RefreshEquipDetail(info as EquipDataInfo);
        }
        else if (info is ItemDataInfo)
        {
            RefreshItemDetail(info as ItemDataInfo);
        }
        else if (info is FragmentDataInfo)
        {
            RefreshFragDetail(info as FragmentDataInfo);
        }
        else if (info is HeroDebrisData)
        {
            RefreshHeroDebrisDetail(info as HeroDebrisData);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    private void RefreshEquipDetail(EquipDataInfo info)
    {
        currentDisplayTab = 0;
        EquipTemplateVO equipTemplateVO = info.equipTemplateVO;
        if (equipTemplateVO != null)
        {
            icon.SetEquipWithOutName(info);
            nameLable.text = MUtils.GetHeroQualityColor(equipTemplateVO.grade) + StormLocalization.Get(equipTemplateVO.nameID) + "[-]";
            string extraDes = StormLocalization.Get(equipTemplateVO.typeID);

            description.text = extraDes;

            // Equipment cannot be used from this panel; it can be sold only if its template gives
            // a sell price above 0.
            useButton.isEnabled = false;

            sellButton.isEnabled = info.equipTemplateVO.sell > 0;

            timeRemain.gameObject.SetActive(false);
        }
    }

    private void RefreshItemDetail(ItemDataInfo info)
    {
        currentDisplayTab = 1;
        ItemTemplateVO itemTemplateVO = info.itemTemplateVO;
        if (itemTemplateVO != null)
        {
            icon.SetItemWithOutName(info);
            nameLable.text = MUtils.GetHeroQualityColor(itemTemplateVO.trait) + StormLocalization.Get(itemTemplateVO.nameID) + "[-]";

            string extraDes = StormLocalization.Get(itemTemplateVO.displayID);

            description.text = extraDes;
            useButton.isEnabled = itemTemplateVO.use != 0;
            sellButton.isEnabled = itemTemplateVO.isSale != 0;
            // The timer is switched off first and only turned back on below when a positive time
            // remains.
            timeRemainTimer.enabled = false;
            // Remaining time = getTime + lasttime - server time: obtained at 1000 with lasttime
            // 3600 and now 2000, 2600 remains; at zero or less, TimeOver runs at once.
            if (info.itemTemplateVO.itmeID == StaticDataCenter.GetConstVO().petEssenceID)
            {
                timeRemain.gameObject.SetActive(true);
                long timeRemainTime = (int)(info.itemBagInfo.getTime + itemTemplateVO.lasttime - SystemDataCenter.GetServerTime());
                if (timeRemainTime > 0)
                {
                    timeRemainTimer.enabled = true;
                    // The timer reports expiry by the message name "TimeOver" on this gameObject,
                    // which reaches the public method below.
                    timeRemainTimer.StartCountDown(timeRemainTime, this.gameObject, "TimeOver", UICountDownTimer.TimerType.SystemTime);
                    timeRemainTimer.SetShowTimeFunc(ShowTreasureTimeLabel);
                }
                else
                {
                    TimeOver();
                }
            }
            else
            {
                timeRemain.gameObject.SetActive(false);
            }

            detailBtnMsger.gameObject.SetActive(false);
        }
    }

    private void RefreshFragDetail(FragmentDataInfo info)
    {
        currentDisplayTab = 2;
        EquipTemplateVO equipTemplateVO = info.fragmentTemplateVO;
        if (equipTemplateVO != null)
        {
            icon.SetFragmentWithOutName(info);
            nameLable.text = MUtils.GetHeroQualityColor(equipTemplateVO.grade) + StormLocalization.Get(equipTemplateVO.nameID) + "[-]";
            string extraDes = StormLocalization.Get(equipTemplateVO.typeID);

            description.text = extraDes;

            useButton.isEnabled = false;

            sellButton.isEnabled = false;

            timeRemain.gameObject.SetActive(false);
        }
    }

    private void RefreshHeroDebrisDetail(HeroDebrisData info)
    {
        // Hero fragments share tab 1 with items so that the use button reaches UseItem.
        currentDisplayTab = 1;
        HeroFragmentTemplateVO debrisTmpl = info.heroDebrisTmpl;
        if (debrisTmpl != null)
        {
            icon.SetHeroFragmentWithOutName(info);
            nameLable.text = MUtils.GetHeroQualityColor(debrisTmpl.star) + StormLocalization.Get(debrisTmpl.nameID) + "[-]";
            description.text =StormLocalization.Get( debrisTmpl.typeID);
            // Use is enabled once the owned count reaches the number needed to compose.
            useButton.isEnabled = info.heroDebrisServerData.count >= debrisTmpl.synthesis;
            sellButton.isEnabled = false;



            timeRemain.gameObject.SetActive(false);
            // The detail button shows only for heroType 10 and above.
            detailBtnMsger.gameObject.SetActive(debrisTmpl.heroType < 10 ? false : true);
        }
    }

    public void ShowTreasureTimeLabel(long time, UILabel timeLabel)
    {
        timeLabel.text = MUtils.GetHourMinuteSecondString(time);
    }

    public void TimeOver()
    {
		timeRemain.text = StormLocalization.Get("ID_General_Item_TimeOut");
        useButton.isEnabled = false;
    }

    public void onUseClick()
    {
        TDDebug.LogUI("onUseClick");
        // Tabs 0 and 2 only hide the detail; their use button is disabled anyway.
        if (currentDisplayTab == 1)
        {
            UseItem();
        }
        bag.HideAllDetail();
    }

    private void UseItem()
    {
        HeroDebrisData heroData = currentDataInfo as HeroDebrisData;
        if (heroData != null)
        {
            // With synthesis 30, a count of 30..59 composes one hero directly, 60 or more opens
            // batch use, and below 30 nothing is sent; the method returns in every case.
            if (heroData.heroDebrisServerData.count >= heroData.heroDebrisTmpl.synthesis && heroData.heroDebrisServerData.count < heroData.heroDebrisTmpl.synthesis * 2)
            {
                HeroDataCenter.CompoundHero(heroData.heroDebrisServerData.heroFragmentId, heroData.heroDebrisServerData.key, 1);
            }
            else if (heroData.heroDebrisServerData.count >= heroData.heroDebrisTmpl.synthesis * 2)
            {
                UIPanelManagerLocal.instance.OpenPanel("City/BagBatchUse", heroData);
            }
            bag.HideAllDetail();
            return;
        }

        int rolelvl = RoleDataCenter.roleInfoData.roleInfoBean.lv;
        ItemDataInfo itemDataInfo = currentDataInfo as ItemDataInfo;
        if (itemDataInfo == null)
        {
            return;
        }

        // Items below the required role level are refused with a tip naming that level.
        if (rolelvl < itemDataInfo.itemTemplateVO.uselevel)
        {
            //玩家必须达到要求等级才能使用此物品。(需要等级：8）
            UIPopTipsManager.PopText(string.Format(StormLocalization.Get("BagUseLevelPrompt"), itemDataInfo.itemTemplateVO.uselevel), true);
            return;
        }

        // Items tied to the JINGJI function are refused while lastShieldTime is positive.
        if (itemDataInfo.itemTemplateVO.usePanelID == (int)FunctionOpenEnum.JINGJI)
        {
            if (RoleDataCenter.roleInfoData.roleInfoBean.lastShieldTime > 0)
            {
                UIPopTipsManager.PopText(StormLocalization.Get("UseHorn_ForbidTips"), true);
                return;
            }
        }

        if (!string.IsNullOrEmpty(itemDataInfo.itemTemplateVO.usePanel))
        {

            if (RoleDataCenter.IsFunctionOpened(itemDataInfo.itemTemplateVO.usePanelID))
            {
                // usePanel holds "panel" or "panel,index": "Foo,3" opens Foo with 3, while "Foo"
                // or "Foo,x" opens Foo with no index; the item itself is not consumed on this
                // path.
                string[] strs = itemDataInfo.itemTemplateVO.usePanel.Split(',');
                string panelName = strs[0];

                int systemIndex = -1;
                if (strs.Length > 1)
                {
                    int reult = MUtils.PraseInt(strs[1], -1);
                    if (reult != -1)
                    {
                        systemIndex = reult;
                    }
                }

                if(systemIndex == -1)
                {
                    UIPanelManagerLocal.instance.OpenPanel(panelName);
                }
                else
                {
                    UIPanelManagerLocal.instance.OpenPanel(panelName, systemIndex);
                }
            }
            else
            {
                UIPopTipsManager.PopText(StormLocalization.Get("BagItemFunctionOpen"), true);
            }
            return;
        }

        if (itemDataInfo != null)
        {
            // Synthesis checks the total owned count for this itemId, not just this stack, against
            // the number the template requires.
            if (itemDataInfo.itemTemplateVO.type == (int)ItemTypeEnum.Synthese)
            {
                //检查是否可以使用或者合成
                if (BagDataCenter.GetItemNumByID(itemDataInfo.itemBagInfo.itemId) < itemDataInfo.itemTemplateVO.synthetic)
                {
                    //您的物品数量不足,无法合成使用。
                    UIPopTipsManager.PopText(string.Format(StormLocalization.Get("Bag_Prompt_SyntheseNotEnoughTip"), itemDataInfo.itemTemplateVO.synthetic), true);
                    return;
                }
                UIPanelManagerLocal.instance.OpenPanel("City/UISynthesePanel", itemDataInfo);

            }
            else
            {

                // 使用普通道具
                if (itemDataInfo.itemBagInfo.count > 1)
                {
                    // A stack of several opens batch use only when batchUse is 1; otherwise one
                    // unit is used.
                    if (itemDataInfo.itemTemplateVO.batchUse == 1)
                    {
                        UIPanelManagerLocal.instance.OpenPanel("City/BagBatchUse", itemDataInfo);
                    }
                    else//单次使用
                    {
                        BagInfoCGMessage.CG_UseItem_BagInfo(itemDataInfo.itemBagInfo.key, 1);
                    }
                }
                else
                {
                    // A single stack (count 1 or less) sends its whole count.
                    BagInfoCGMessage.CG_UseItem_BagInfo(itemDataInfo.itemBagInfo.key, itemDataInfo.itemBagInfo.count);
                }

                if (itemDataInfo.itemTemplateVO.type == (int)ItemTypeEnum.HeroGiftBag)
                {
                    // The flag is set right after the request is sent, without waiting for a
                    // server reply.
                    BagDataCenter.isHeroGiftBagUsed = true;
                }
            }
        }
    }

	// 卖出物品
    public void OnSellClick()  
    {//这个是按钮的处理了
        // Opens the multi-sell panel for whatever entry is stored; the button's enabled state is
        // what limits which entries reach here.
        if (currentDataInfo == null)
            return;
        bag.HideAllDetail();
        UIPanelManagerLocal.instance.OpenPanel("City/BagMulSell", currentDataInfo);
    }

    /// <summary>
    /// Convert.ToInt32 returns 0 for null and throws on non-numeric or out-of-range text; the
    /// exception is caught and defValue is returned, so "12" gives 12 and "x" gives defValue.
    /// </summary>
    private int PraseInt(string str, int defValue)
    {
        try
        {
            return Convert.ToInt32(str);
        }
        catch (Exception)
        {
            return defValue;
        }
    }
}
