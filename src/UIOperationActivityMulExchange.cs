/*
 * Runs the bulk exchange dialog, opened with an ActivityList and an ExchangeActivityItemBean.
 * _OnOpen works out how many exchanges may be chosen and shows the item, the owned count, the cost
 * icon and the remaining-count prompt. It then starts the chosen count at 1. The add and reduce
 * handlers move sellNum in steps of 1 or 10 within its bounds and recompute the total price.
 * OnConfirmClick checks that price against the owned cost item before sending one request for the
 * whole count.
 */
using FengBao.View;
using UnityEngine;

public class UIOperationActivityMulExchange : UIPanelCtrlBase
{
    public UILabel numberLabel;
    public UILabel nameLabel;
    public UILabel ownNum;
    public UIIconCtrl iconCtrl;
    public UIImageCtrl costImage;
    public UILabel costNum;
    public UILabel promptLabel;
    private int sellNum;


    private ActivityList activiyData;
    private ExchangeActivityItemBean exchangeData;

    private int price;

    private RewardData costData;
    private RewardData sellData;
    /// <summary>
    /// Upper bound on one batch, whatever the remaining uses.
    /// </summary>
    private const int MaxCount = 100;
    private bool isLimit;
    private int maxCanBuyNum;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        // Any other argument count, or a null argument, returns before the fields are set, so the
        // dialog keeps its previous values.
        if (obj.Length != 2)
        {
            return;
        }
        activiyData = (ActivityList)obj[0];
        exchangeData = (ExchangeActivityItemBean)obj[1];
        if (activiyData == null || exchangeData == null)
        {
            return;
        }
        maxCanBuyNum = exchangeData.canExchangeTimes - exchangeData.getExchangeTimes;
        // Example: cap 150 with 20 used gives 130 remaining, cut to 100; cap 5 with 2 used gives
        // 3.
        maxCanBuyNum = maxCanBuyNum > MaxCount ? MaxCount : maxCanBuyNum;
        sellData = exchangeData.itemRewardList[0];
        costData = exchangeData.afterConsumeList[0];

        CommonItemInfoBundle itemInfo = MaterialOriginPanel.GetCommonItemInfo(sellData.rewardKind, sellData.rewardId, true);
        // The owned count is shown before ownCount is overwritten with the reward quantity for the
        // icon, so these two lines must stay in this order.
        ownNum.text = itemInfo.ownCount.ToString();
        itemInfo.ownCount = sellData.rewardCount;
        iconCtrl.SetInfoWithJudge(itemInfo, true);
        iconCtrl.showTipsOnClick = true;
        nameLabel.text = string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(itemInfo.grade), itemInfo.myName);

        costImage.SetImage(ShopUtil.GetCostImageId(costData.rewardKind, costData.rewardId));
        // A cap above 9999 turns isLimit off, so addSellNum no longer clamps to maxCanBuyNum.
        if (exchangeData.canExchangeTimes > 9999)
        {
            isLimit = false;
            promptLabel.text = StormLocalization.Get("Operation_activity_ecchange_limit");
        }
        else
        {
            isLimit = true;
            if (exchangeData.resetType == 0)
            {
                promptLabel.text = string.Format(StormLocalization.Get("OperationActivityPeriodExchangeNum"), exchangeData.canExchangeTimes - exchangeData.getExchangeTimes, exchangeData.canExchangeTimes);
            }
            else
            {
                promptLabel.text = string.Format(StormLocalization.Get("OperationActivityExchangeNum"), exchangeData.canExchangeTimes - exchangeData.getExchangeTimes);
            }
        }

        sellNum = 0;
        // Starting from 0 and adding 1 sets the count, its label and the price together.
        addSellNum(1);

    }

    private void addSellNum(int add)
    {
        // Example: maxCanBuyNum 100, sellNum 95, add 10 gives 105, which is clamped to 100. When
        // isLimit is false the sum is kept as is.
        if (sellNum + add > maxCanBuyNum && isLimit)
        {
            sellNum = maxCanBuyNum;
        }
        else
        {
            sellNum += add;
        }
        numberLabel.text = sellNum.ToString();
        price = GetPrice(sellNum);
        costNum.text = price.ToString();
    }

    private void reduceSellNum(int reduce)
    {
        // The count never goes below 1: sellNum 5 minus 10 becomes 1.
        if (sellNum - reduce < 1)
        {
            sellNum = 1;
        }
        else
        {
            sellNum -= reduce;
        }
        numberLabel.text = sellNum.ToString();
        price = GetPrice(sellNum);
        costNum.text = price.ToString();
    }


    private int GetPrice(int num)
    {
        // Unit cost times count, e.g. 3 per exchange for 4 exchanges is 12.
        return costData.rewardCount * num;
    }

    public void OnAddClick()
    {
        addSellNum(1);
    }

    public void OnReduceClick()
    {
        reduceSellNum(1);
    }

    public void OnAddTenClick()
    {
        addSellNum(10);
    }

    public void OnReduceTenClick()
    {
        reduceSellNum(10);
    }

    public void OnClick()
    {
        CloseClick();

    }
    public void OnConfirmClick()
    {
        // 检查物质是否足够
        CommonItemInfoBundle itemInfo = MaterialOriginPanel.GetCommonItemInfo(costData.rewardKind, costData.rewardId, true);
        // Checks the owned cost item against the total for the chosen count; a shortfall opens the
        // material source panel instead of sending.
        if (itemInfo.ownCount < price)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", costData.rewardId, (EItemType)costData.rewardKind);
        }
        else
        {
            ActivityCGMessage.CG_Get_ActivityReward(activiyData.activityId, exchangeData.itemId, sellNum);
            CloseClick();
        }

    }
}
