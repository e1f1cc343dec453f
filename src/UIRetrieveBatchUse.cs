/*
 * A panel for choosing how many of one item to hand over for splitting. The count starts at 1 and
 * is capped by the item's maxCount. Buttons step the count by 1 or 10, Max jumps to the cap, and
 * holding a press button repeats the step in Update. Confirm adds an ItemInfo with the chosen
 * count to RetrieveDataCenter's split list. It then sends the confirm message to the handler
 * object and closes.
 */
using UnityEngine;

public class UIRetrieveBatchUse : UIPanelCtrlBase {

    /// <summary>
    /// 编辑文本数量控件
    /// </summary>
    public UILabel numberLabel;

    /// <summary>
    /// 名称控件
    /// </summary>
    public UILabel nameLabel;
    /// <summary>
    /// 拥有数量控件
    /// </summary>
    public UILabel ownNum;

    /// <summary>
    /// 物品图标
    /// </summary>
    public UIIconCtrl iconCtrl;
    /// <summary>
    /// 出售数量
    /// </summary>
    private int sellNum;
    /// <summary>
    /// 最大可出售数量
    /// </summary>
    private int maxSellNum;
    /// <summary>
    /// 物品信息
    /// </summary>
    private ItemInfo itemInfo;

    private GameObject handleObj;
    /// <summary>
    /// 操作方法
    /// </summary>
    private string sureFunc;
    /// <summary>
    /// 取消方法
    /// </summary>
    private string cancelFunc;

    /// <summary>
    /// Hold state. The OnPress methods set it, OnRelease clears the flags, and Update reads it
    /// every frame.
    /// </summary>
    private bool isPressAdd = false;
    private bool isPressReduce = false;
    private float pressTimer = 0f;
    private int pressOperateNum = 0;

    /// <summary>
    /// The arguments are positional: an ItemInfo, the handler GameObject, the confirm message name
    /// and the cancel message name. The ItemInfo must be present, because the line below reads its
    /// maxCount.
    /// </summary>
    protected override void _OnOpen(params object[] obj) {
        if (obj.Length > 0)
            itemInfo = (ItemInfo)obj[0];
        if (obj.Length > 1)
            handleObj = (GameObject)obj[1];
        if (obj.Length > 2)
            sureFunc = (string)obj[2];
        if (obj.Length > 3)
            cancelFunc = (string)obj[3];

        sellNum = 1;
        numberLabel.text = sellNum.ToString();

        maxSellNum = itemInfo.maxCount;

        CommonItemInfoBundle data = MaterialOriginPanel.GetCommonItemInfo(itemInfo.itemType, itemInfo.itemId, true);
        iconCtrl.SetInfoWithJudge(data, true);
        nameLabel.text = MUtils.GetItemQualityColor(data.grade) + data.myName + "[-]";
        ownNum.text = data.ownCount.ToString();
    }

    void Update() {
        // The timer always runs, but only a held button acts on it, and only after more than one
        // second. Each frame it adds or subtracts pressOperateNum times the whole seconds held;
        // for example, holding +10 for 2.5 s adds 20 per frame. Holding add and reduce at once
        // does nothing.
        pressTimer += Main.standardDeltaTime;
        if (isPressAdd && !isPressReduce && pressTimer > 1) {
            addSellNum(pressOperateNum * (int)(pressTimer));
        }
        if (!isPressAdd && isPressReduce && pressTimer > 1) {
            reduceSellNum(pressOperateNum * (int)(pressTimer));
        }
    }

    private void addSellNum(int add) {
        // Both branches cap at the smaller of maxCount and maxSellNum, which are equal right after
        // opening. For example, with sellNum 95 and a cap of 100, adding 10 gives 100.
        int bagHaveNum = itemInfo.maxCount;
        if (bagHaveNum > maxSellNum) {
            if (sellNum + add > maxSellNum)
                sellNum = maxSellNum;
            else
                sellNum += add;
        } else {
            if (sellNum + add > bagHaveNum)
                sellNum = bagHaveNum;
            else
                sellNum += add;
        }

        numberLabel.text = sellNum.ToString();
    }

    private void reduceSellNum(int reduce) {
        // The count never goes below 1; for example, 3 minus 10 gives 1.
        if (sellNum - reduce < 1) {
            sellNum = 1;
        } else {
            sellNum -= reduce;
        }
        numberLabel.text = sellNum.ToString();
    }

    public void OnAddClick() {
        this.addSellNum(1);
    }

    public void OnReduceClick() {
        this.reduceSellNum(1);
    }

    public void OnAddTenClick() {
        this.addSellNum(10);
    }

    public void OnReduceTenClick() {
        this.reduceSellNum(10);
    }

    public void OnMaxClick() {
        // Sets exactly maxSellNum, with no floor at 1.
        sellNum = maxSellNum;
        numberLabel.text = sellNum.ToString();
    }

    public void OnCancelClick() {
        // The cancel message is sent only when both a handler and a message name were supplied.
        if (handleObj != null && !string.IsNullOrEmpty(cancelFunc))
            handleObj.SendMessage(cancelFunc);
        CloseClick();
    }

    public void OnConfirmClick() {
        // The new entry carries only the id, the chosen count and the type; the key and other
        // fields stay at their defaults.
        RetrieveDataCenter.AddToSplitList(new ItemInfo() { itemId = itemInfo.itemId, count = sellNum, itemType = itemInfo.itemType });
        if (handleObj != null && !string.IsNullOrEmpty(sureFunc))
            handleObj.SendMessage(sureFunc);
        CloseClick();
    }

    public void OnPressAddClick() {
        // Resetting the timer restarts the one-second delay before a hold starts repeating.
        pressTimer = 0f;
        pressOperateNum = 1;
        isPressAdd = true;
    }

    public void OnPressAddTenClick() {
        pressTimer = 0f;
        pressOperateNum = 10;
        isPressAdd = true;
    }

    public void OnPressReduceClick() {
        pressTimer = 0f;
        pressOperateNum = 1;
        isPressReduce = true;
    }

    public void OnPressReduceTenClick() {
        pressTimer = 0f;
        pressOperateNum = 10;
        isPressReduce = true;
    }

    public void OnRelease() {
        // Clears both flags. The timer keeps counting, but it has no effect until the next press
        // resets it.
        isPressAdd = false;
        isPressReduce = false;
    }
}
