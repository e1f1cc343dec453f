/*
 * Drives one on-screen counter. InitMoney chooses a coin or item template, sets the icon, and
 * shows the add button only for four types. It then registers ShowMoney as a callback for the data
 * category that holds the amount and draws the value at once. GetMoneyNum maps a type to its
 * current amount from role, club or bag data. Reset hides the object and removes the callback, and
 * InitMoney calls Reset first, so each control keeps at most one registration. The static itemID
 * is shared by every instance.
 */
using UnityEngine;
using System;

/// <summary>
/// 管理单种货币控件
/// </summary>
public class UIMoneyCtrl : MonoBehaviour
{
    public  EItemType   moneyType;
    public  GameObject  moneyBg;
    public  UISprite    moneyIcon;
    public  UILabel     moneyNum;
	public  UIButton3     moneyAddButton;
    private UIImageCtrl imageCtrl;
    private coinTemplateVO coinTemp;
    private ItemTemplateVO itemTemp;
    private EmDataType    requestDataType = EmDataType.NONE;
    /// <summary>
    /// Static, so it is shared by every UIMoneyCtrl. A NormalItem InitMoney on one control changes
    /// what every other NormalItem counter shows on its next refresh.
    /// </summary>
    private static int    itemID;

    public void Reset()
    {
		// A control whose type is already None is left untouched: it is not deactivated and
		// nothing is removed.
		if (moneyType == EItemType.None)
		{
			return;
		}
        moneyType = EItemType.None;

        gameObject.SetActive(false);

        // The callback is removed only when one was registered, so repeated InitMoney calls do not
        // stack handlers on the data center.
        if (requestDataType != EmDataType.NONE)
        {
			DynamicDataCenter.RemoveCallBack(requestDataType, ShowMoney);
			requestDataType = EmDataType.NONE;
        }
    }

    /// <summary>
    /// Shows the counter for itemType (itemId names the item for NormalItem): its icon and tip
    /// template, its amount, and from then on every change of the data that holds it. Only the
    /// types whose add button opens a panel show that button.
    /// </summary>
    public void InitMoney(EItemType itemType, int itemId = 0)
    {
        Reset();
        moneyType = itemType;
        // itemID changes only for NormalItem; other types keep the last stored value.
        if (itemType == EItemType.NormalItem)
        {
            itemID = itemId;
        }
        gameObject.SetActive(true);

        // Both templates are cleared so that OnShowMoneyTips uses only the one chosen by this
        // call.
        coinTemp = null;
        itemTemp = null;
        switch (itemType)
        {
            case EItemType.ExpItem:
                // The fixed ids 1001 and 1002 match the bag lookups in GetMoneyNum for the same
                // types.
                itemTemp = StaticDataCenter.GetItemTemplateVO(1001);
                break;
            case EItemType.HeroAdvanceItem:
                itemTemp = StaticDataCenter.GetItemTemplateVO(1002);
                break;
            case EItemType.NormalItem:
                itemTemp = StaticDataCenter.GetItemTemplateVO(itemID);
                break;
            default:
                // All other types use the enum's integer value directly as the coin template id.
                coinTemp = StaticDataCenter.GetCoinTemplate((int)itemType);
                break;
        }

        // The image control is found once on the icon and cached. If the icon has none, the icon
        // is simply not set.
        if (imageCtrl == null && moneyIcon != null)
        {
            imageCtrl = moneyIcon.GetComponent<UIImageCtrl>();
        }
        if (imageCtrl != null)
        {
            if (coinTemp != null)
            {
                imageCtrl.SetImage(coinTemp.piture);
            }
            else if (itemTemp != null)
            {
                imageCtrl.SetImage(itemTemp.piture);
            }
        }

        if (moneyAddButton != null)
        {
            // These four types are exactly the ones whose OnAddBtnClicked case opens a panel.
            bool canAdd = itemType == EItemType.Silver || itemType == EItemType.Diamond || itemType == EItemType.Strength || itemType == EItemType.Energy;
            moneyAddButton.gameObject.SetActive(canAdd);
        }

        // The category decides which data updates redraw the counter. Strength and energy follow
        // the stamina data, item types follow the bag slots, and every other type, club values
        // included, follows player info.
        switch (itemType)
        {
            case EItemType.Strength:
            case EItemType.Energy:
                requestDataType = EmDataType.PLAYER_STRENGTH_ENERY;
                break;
            case EItemType.ExpItem:
            case EItemType.HeroAdvanceItem:
            case EItemType.NormalItem:
                requestDataType = EmDataType.ITEM_IN_SLOT;
                break;
            default:
                requestDataType = EmDataType.PLAYERINFO;
                break;
        }
        DynamicDataCenter.RequestData(requestDataType, ShowMoney, true);
        // Draws immediately from the values already held, without waiting for the registered
        // callback.
        ShowMoney();
    }

    /// <summary>
    /// Returns 0 for None, for unlisted types, and for NormalItem when no itemID is stored.
    /// </summary>
    public static long GetMoneyNum(EItemType itemType)
    {
        switch (itemType)
        {
            case EItemType.Silver:
                return RoleDataCenter.roleInfoData.roleResBean.gold;
            case EItemType.Diamond:
                return RoleDataCenter.roleInfoData.roleResBean.diamond;
            case EItemType.Strength:
                return RoleDataCenter.strengthEnergyInfo.physical;
            case EItemType.Energy:
                return RoleDataCenter.strengthEnergyInfo.energy;
            case EItemType.Honor:
                return RoleDataCenter.roleInfoData.roleResBean.exploit;
            case EItemType.MiddleHonor:
                return RoleDataCenter.roleInfoData.roleResBean.honour_M;
            case EItemType.AdvanceHonor:
                return RoleDataCenter.roleInfoData.roleResBean.honour_H;
            case EItemType.herosoul:
                return RoleDataCenter.roleInfoData.roleResBean.herosoul;
            case EItemType.vipnumber:
                return RoleDataCenter.roleInfoData.roleInfoBean.vipIntegral;
            case EItemType.Essence:
                return RoleDataCenter.roleInfoData.roleResBean.essence;
            case EItemType.ClubContribute:
                // ClubContribute and OwnFeats read the same field. They use the club's member info
                // when it exists and otherwise the copy held in the role info.
                if (ClubDataCenter.myInfo != null)
                    return ClubDataCenter.myInfo.curContribute;
                else
                    return RoleDataCenter.roleInfoData.roleInfoBean.myInfo.curContribute;
            case EItemType.OwnFeats:
                if (ClubDataCenter.myInfo != null)
                    return ClubDataCenter.myInfo.curContribute;
                else
                    return RoleDataCenter.roleInfoData.roleInfoBean.myInfo.curContribute;
            case EItemType.ClubExp:
                return ClubDataCenter.clubInfo.clubExp;
            case EItemType.ShakeDice:
                return RoleDataCenter.roleInfoData.roleResBean.goldPetScore;
            case EItemType.CompetitionJiFen:
                return RoleDataCenter.roleInfoData.roleResBean.contestScore;
            case EItemType.RouletteScore:
                return RoleDataCenter.roleInfoData.roleResBean.turntableEssence;
            case EItemType.Mineral:
                return RoleDataCenter.roleInfoData.roleResBean.mineral;
            case EItemType.WuExploit:
                return RoleDataCenter.roleInfoData.roleResBean.wuExploit;
            case EItemType.LadderMatchMedal://天梯勋章
                return RoleDataCenter.roleInfoData.roleResBean.medalTotal; 
            case EItemType.LadderMatchScore://天梯积分
                return RoleDataCenter.roleInfoData.roleResBean.ladderscore;
            case EItemType.ExpItem:
                return BagDataCenter.GetItemNumByID(1001);//经验果实
            case EItemType.HeroAdvanceItem:
                return BagDataCenter.GetItemNumByID(1002);//武魂
            case EItemType.NormalItem://单个道具
                if (itemID != 0)
                {
                    return BagDataCenter.GetItemNumByID(itemID);
                }
                break;
            default:
                break;
        }
        return 0;
    }

    /// <summary>
    /// 显示货币回调
    /// </summary>
    /// <param name="paras"></param>
    public void ShowMoney(params System.Object[] paras)
    {
        // The callback arguments are ignored, and the value is always read again from the data
        // centers.
        switch (moneyType)
        {
        case EItemType.Energy:
            {
                // Energy is shown against the maximum for the player's level, for example
                // "30/120". If that level's template is missing, the error is logged and the label
                // keeps its old text.
                int lvID = RoleDataCenter.roleInfoData.roleInfoBean.lv;
                PlayerExpTemplateVO playerExpTemp = StaticDataCenter.GetPlayerExpTemplateVO(lvID);
                if (playerExpTemp != null)
                {
                    var CurEnergy = RoleDataCenter.strengthEnergyInfo.energy;
                    moneyNum.text = string.Format("{0}/{1}", CurEnergy, playerExpTemp.energy);
                }
                else
                {
                    Debug.LogError(string.Format("player exp template id = {0} is not found", lvID));
                }
            }
            break;
        default:
            // Every other type shows GetMoneyNum formatted by MUtils.FormatNumber.
            moneyNum.text = MUtils.FormatNumber(UIMoneyCtrl.GetMoneyNum(moneyType));
            break;
        }
    }

    /// <summary>
    /// 添加加钱按钮
    /// </summary>
    public void OnAddBtnClicked()
    {
        switch (moneyType)
        {
        case EItemType.Silver:
        {
			UIPanelManagerLocal.instance.OpenPanel("City/UIGoldMetallurgyPanel");
        }
            break;
        case EItemType.Diamond:
            {
            
                // If the recharge function is not open, the helper shows its tip and no panel
                // opens.
                if(!RoleDataCenter.IsFunctionOpenedAndShowTips((int)EmFunction.Recharge))return;
                    
			UIPanelManagerLocal.instance.OpenPanel("City/RechargePanel");
		}
            break;
        case EItemType.Strength:
            {
			UIPanelManagerLocal.instance.OpenPanel("City/StrengthEnergyBuyPanel",(int)EmStrengthEnergySubType.Strength);
            }
            break;
        case EItemType.Energy:
            {
			UIPanelManagerLocal.instance.OpenPanel("City/StrengthEnergyBuyPanel",(int)EmStrengthEnergySubType.Energy);
            }
            break;
        // These types, and the ones below, do nothing on click.
        case EItemType.herosoul:
        case EItemType.vipnumber:
        case EItemType.Honor:
            break;
        case EItemType.Essence:
            break;
            case EItemType.ClubContribute:
            case EItemType.OwnFeats:
            case EItemType.ClubExp:
            case EItemType.ShakeDice:
            case EItemType.RouletteScore:
            case EItemType.Mineral:
            case EItemType.WuExploit:
            default:
            break;
        }
    }

    /// <summary>
    /// 显示货币提示
    /// </summary>
    public void OnShowMoneyTips()
    {
        // The tip is placed below the background by 45 units, scaled by half of the first UIRoot's
        // manualHeight. With manualHeight 640 the offset is 45 / 320 = 0.140625 world units down.
        Vector3 vec = new Vector3(moneyBg.transform.position.x, moneyBg.transform.position.y - 45.0f / (UIRoot.list[0].manualHeight / 2), moneyBg.transform.position.z);

        // After InitMoney at most one of the two templates is set, so at most one tip panel opens.
        if (coinTemp != null)
        {
            string tips = StormLocalization.Get(coinTemp.typeID);
            UIPanelManagerGlobal.instance.OpenPanel("Global/UICommonTipsPanel", tips, vec);
        }

        if (itemTemp != null)
        {
            string tips = StormLocalization.Get(itemTemp.displayID);
            UIPanelManagerGlobal.instance.OpenPanel("Global/UICommonTipsPanel", tips, vec);
        }
    }
}
