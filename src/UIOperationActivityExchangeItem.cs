/*
 * Fills one row of an exchange grid from an OperationExchange record and handles that row's
 * exchange button. SetInfo reads the first reward and the first before- and after-exchange costs.
 * It shows both costs, the reward icon with its quality-coloured name, a remaining-count prompt,
 * and which of two buttons is visible. It keeps the after-exchange cost in costData for
 * OnButtonClick, which either hands the row's data to the bulk exchange panel or sends a single
 * exchange request, so SetInfo must run before any click.
 */
using FengBao.View;
using UnityEngine;

public class UIOperationActivityExchangeItem : UISuperGridItemCtrl
{
    public UILabel nameLabel;
    public UILabel promptLabel;
    public UIIconCtrl iconCtrl;
    public UIImageCtrl oldcostImage;
    public UILabel oldcostNum;
    public UIImageCtrl newCostImage;
    public UILabel newCostNum;
    public UIButton3 exchangeEnableBtn;
    public UIButton3 exchangeunEnableBtn;

    /// <summary>
    /// Set by SetInfo; OnButtonClick reads the activity list and the item bean from it.
    /// </summary>
    private OperationExchange exchangeData;
    private RewardData costData;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        exchangeData = data.mDataBase as OperationExchange;
        if (exchangeData == null)
        {
            return;
        }
        // Only index 0 of each list is used, so the reward, before-cost and after-cost lists are
        // each expected to hold at least one entry.
        RewardData rewarddata = exchangeData.exchangeActivityItemBean.itemRewardList[0];
        costData = exchangeData.exchangeActivityItemBean.afterConsumeList[0];
        RewardData beforeCostData = exchangeData.exchangeActivityItemBean.beforeConsumeList[0];

        oldcostNum.text = beforeCostData.rewardCount.ToString();
        oldcostImage.SetImage(ShopUtil.GetCostImageId(beforeCostData.rewardKind, beforeCostData.rewardId));
        newCostNum.text = costData.rewardCount.ToString();
        newCostImage.SetImage(ShopUtil.GetCostImageId(costData.rewardKind, costData.rewardId));
        CommonItemInfoBundle itemInfo = MaterialOriginPanel.GetCommonItemInfo(rewarddata.rewardKind, rewarddata.rewardId, false);
        // The bundle's owned count is overwritten with the reward count before the icon is filled,
        // so the icon receives the quantity this exchange grants.
        itemInfo.ownCount = rewarddata.rewardCount;

        iconCtrl.SetInfoWithJudge(itemInfo, true);
        iconCtrl.showTipsOnClick = true;
        nameLabel.text = string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(itemInfo.grade), itemInfo.myName);
        // A cap above 9999 gets the fixed limit text with no numbers. Otherwise resetType 0 shows
        // remaining and total (cap 5, used 2 gives 3 and 5), and any other resetType shows only
        // the remaining 3.
        if (exchangeData.exchangeActivityItemBean.canExchangeTimes > 9999)
        {
            promptLabel.text = StormLocalization.Get("Operation_activity_ecchange_limit");
        }
        else if (exchangeData.exchangeActivityItemBean.resetType == 0)
        {
            promptLabel.text = string.Format(StormLocalization.Get("OperationActivityPeriodExchangeNum"), exchangeData.exchangeActivityItemBean.canExchangeTimes - exchangeData.exchangeActivityItemBean.getExchangeTimes, exchangeData.exchangeActivityItemBean.canExchangeTimes);
        }
        else
        {
            promptLabel.text = string.Format(StormLocalization.Get("OperationActivityExchangeNum"), exchangeData.exchangeActivityItemBean.canExchangeTimes - exchangeData.exchangeActivityItemBean.getExchangeTimes);
        }
        // The enabled button shows while uses remain; once used reaches or passes the cap, only
        // the disabled one is active.
        if (exchangeData.exchangeActivityItemBean.getExchangeTimes < exchangeData.exchangeActivityItemBean.canExchangeTimes)
        {
            exchangeEnableBtn.gameObject.SetActive(true);
            exchangeunEnableBtn.gameObject.SetActive(false);
        }
        else
        {
            exchangeEnableBtn.gameObject.SetActive(false);
            exchangeunEnableBtn.gameObject.SetActive(true);

        }
    }

    public void OnButtonClick()
    {
        // While more than one exchange remains, the bulk panel opens and does its own cost check;
        // with exactly one left the other branch checks cost and sends a single exchange here.
        if (exchangeData.exchangeActivityItemBean.canExchangeTimes - exchangeData.exchangeActivityItemBean.getExchangeTimes > 1)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/OperationActiviyMulBuy", exchangeData.activityList, exchangeData.exchangeActivityItemBean);

        }
        else if (exchangeData.exchangeActivityItemBean.canExchangeTimes - exchangeData.exchangeActivityItemBean.getExchangeTimes > 0)
        {
            // 检查物质是否足够
            CommonItemInfoBundle itemInfo = MaterialOriginPanel.GetCommonItemInfo(costData.rewardKind, costData.rewardId, true);
            // Compares the owned amount with one unit's cost, since this path exchanges exactly
            // one.
            if (itemInfo.ownCount < costData.rewardCount)
            {
                UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", costData.rewardId, (EItemType)costData.rewardKind);

            }
            else
            {
                // The last argument is the exchange count, fixed at 1 on this path.
                ActivityCGMessage.CG_Get_ActivityReward(exchangeData.activityList.activityId, exchangeData.exchangeActivityItemBean.itemId, 1);

            }
        }
    }
}
