/*
 * Drives one lottery card. It shows the single and ten-draw prices in diamonds, or in the draw
 * item when enough are owned, and shows free draws as a daily counter or a cooldown that Update
 * counts down. Draw buttons pass through an optional diamond warning, an affordability check and
 * an optional drop effect before the lottery request is sent. SetInfo must run first, since most
 * methods read treasureItemData without a null check. TreasureDataCenter.remindItemDic carries the
 * diamond-warning flags from one click to the next.
 */
using System.Collections.Generic;
using UnityEngine;

public class TreasureItemCtrl : MonoBehaviour
{
    /// <summary>
    /// freeType 1 gives a daily number of free draws; 2 makes the single draw free whenever the
    /// cooldown has run out.
    /// </summary>
    public const int FREE_TYPE_DAILY_FREE = 1;

    public const int FREE_TYPE_CD_FREE = 2;
    /// <summary>
    /// 免费的标签
    /// </summary>
    public GameObject objFreeLabel;
    /// <summary>
    /// 解锁时间
    /// </summary>
    public UILabel lblConsumeCD;
    /// <summary>
    /// 解锁时间
    /// </summary>
    public GameObject objConsumeCD;
    /// <summary>
    /// 每日免费的次数
    /// </summary>
    public UILabel lblTodayFreeTimes;
    /// <summary>
    /// 每日免费的次数容器
    /// </summary>
    public GameObject objTodayFreeTimes;
    /// <summary>
    /// 本次免费
    /// </summary>
    public GameObject objThisTimeFree;
    /// <summary>
    /// While true, the free label, cooldown and daily counter stay hidden, and Update does not
    /// count down.
    /// </summary>
    private bool isHideCD = false;
    //用于标记免费倒记时，-1表示不需要显示
    private long freeCDTime;

    /// <summary>
    /// 抽奖名称
    /// </summary>
    public UILabel lblName;
    /// <summary>
    /// 背景图
    /// </summary>
    public UITextureCtrl imgCtrl;
    /// <summary>
    /// 抽奖数据
    /// </summary>
    public TreasureItemData treasureItemData;
     /// <summary>
    /// 单抽消耗道具icon
    /// </summary>
    public UIImageCtrl objConOneItemIcon;
    /// <summary>
    /// 单抽消耗钻石
    /// </summary>
    public GameObject objConOneGoldIcon;
    /// <summary>
    /// 单抽消耗的信息
    /// </summary>
    public UILabel lblConsumeOneInfo;
    /// <summary>
    /// 10连抽道具icon
    /// </summary>
    public UIImageCtrl objConTenItemIcon;
    /// <summary>
    /// 10连抽钻石icon
    /// </summary>
    public GameObject objConTenGoldIcon;
    /// <summary>
    /// 10连抽的信息
    /// </summary>
    public UILabel lblConsumeTenInfo;
    /// <summary>
    /// 当前拥有抽奖道具
    /// </summary>
    public GameObject objCurTreasureItemNum;
    /// <summary>
    /// 已拥有的货币的icon
    /// </summary>
    public UIImageCtrl imgCurTreasureItem;
    /// <summary>
    /// 已拥有的货币数量的
    /// </summary>
    public UILabel lblCurTreasureItemNum;
    /// <summary>
    /// 10连抽节省的道具Icon
    /// </summary>
    public UIImageCtrl saveItemIcon;
    /// <summary>
    /// 10连抽节省的钻石Icon
    /// </summary>
    public GameObject saveGoldIcon;
    /// <summary>
    /// 10连抽节省的信息
    /// </summary>
    public UILabel saveConsumeLabel;

    /// <summary>
    /// 抽奖详情面板
    /// </summary>
    public GameObject treasureDetailPanel;
    /// <summary>
    /// 抽奖详情道具
    /// </summary>
    public UIIconCtrl detailItem;
    public UIParticleEffect dropsEffect;
    /// <summary>
    /// Owned count of the draw item. ShowTreasureItemDetailData reads it from the bag, and the
    /// ten-draw check in IsConsumeEnough re-reads it; the single-draw check uses whatever was
    /// stored last.
    /// </summary>
    private int treasureItemCount = 0;
    /// <summary>
    /// Seconds the drops effect plays before the lottery request is sent.
    /// </summary>
    private float dropsEffectTime = 1f;
    /// <summary>
    /// 显示抽奖详情
    /// </summary>
    public void ShowTreasureItemDetailData()
    {
        // Both buttons start from diamond prices; the item-price branch below replaces them when
        // enough items are owned or the lottery does not take diamonds.
        objConOneGoldIcon.SetActive(true);
        objConOneItemIcon.gameObject.SetActive(false);
        objFreeLabel.SetActive(false);
        lblConsumeOneInfo.gameObject.SetActive(true);
        lblConsumeOneInfo.text = treasureItemData.treasureTempVO.oneNum.ToString();

        objConTenGoldIcon.SetActive(true);
        saveGoldIcon.SetActive(true);
        objConTenItemIcon.gameObject.SetActive(false);
        saveItemIcon.gameObject.SetActive(false);
        lblConsumeTenInfo.text = treasureItemData.treasureTempVO.tenNum.ToString();
        // The saving is ten single prices minus the ten-draw price: with oneNum 100 and tenNum
        // 900, the label shows 100.
        saveConsumeLabel.text = (treasureItemData.treasureTempVO.oneNum * 10 - treasureItemData.treasureTempVO.tenNum).ToString();

        // The countdown restarts from the server value in milliseconds, which Update divides by
        // 1000 for display.
        freeCDTime = treasureItemData.treasureInfo.freeCdTime;
        bool isFree = false;
        if (treasureItemData.treasureTempVO.freeType == FREE_TYPE_DAILY_FREE)
        {//每天免费一次
            if (treasureItemData.treasureInfo.freeCdTime <= 0)
            {
                objTodayFreeTimes.SetActive(true);
                objConsumeCD.SetActive(false);
                // With free draws left, the single button shows the free label; at zero left, it
                // shows the diamond price.
                objConOneGoldIcon.SetActive(treasureItemData.treasureInfo.leftTimes == 0);
                lblConsumeOneInfo.gameObject.SetActive(treasureItemData.treasureInfo.leftTimes == 0);
                objFreeLabel.SetActive(treasureItemData.treasureInfo.leftTimes > 0);
                // Remaining free draws over the daily allowance, for example "2/3".
                lblTodayFreeTimes.text = string.Format("{0}/{1}", treasureItemData.treasureInfo.leftTimes, treasureItemData.treasureTempVO.freeNum);
                isFree = (treasureItemData.treasureInfo.leftTimes > 0);
            }
            else
            {
                objTodayFreeTimes.SetActive(false);
                objConsumeCD.SetActive(true);
            }
        }
        else if (treasureItemData.treasureTempVO.freeType == FREE_TYPE_CD_FREE)
        {//免费倒记时
            if (treasureItemData.treasureInfo.freeCdTime <= 0)
            {
                isFree = true;
                objConOneGoldIcon.SetActive(false);
                objFreeLabel.SetActive(true);
                objThisTimeFree.SetActive(true);
                objConsumeCD.SetActive(false);
                objTodayFreeTimes.SetActive(false);
            }
            else
            {
                objTodayFreeTimes.SetActive(false);
                objThisTimeFree.SetActive(false);
                objConsumeCD.SetActive(true);
            }
        }

        // If the item template is missing, only the diamond prices stay shown and an error is
        // logged.
        ItemTemplateVO tempVO = ItemTemplateVODataCenter.GetTemplateVO(treasureItemData.treasureTempVO.itemID);
        objCurTreasureItemNum.SetActive(false);
        if (tempVO != null)
        {
            treasureItemCount = BagDataCenter.GetItemNumByID(tempVO.itmeID);
            objCurTreasureItemNum.SetActive(true);
            imgCurTreasureItem.SetImage(tempVO.piture);
            lblCurTreasureItemNum.text = treasureItemCount.ToString();           

            // isDiamond 0 forces item prices even when too few items are owned. The saving uses
            // item counts, so itemNum 1 and itemTenNum 9 show 1.
            if (treasureItemCount >= treasureItemData.treasureTempVO.itemTenNum || treasureItemData.treasureTempVO.isDiamond == 0)
            {
                objConTenGoldIcon.SetActive(false);
                saveGoldIcon.SetActive(false);
                objConTenItemIcon.gameObject.SetActive(true);
                objConTenItemIcon.SetImage(tempVO.piture);

                saveItemIcon.gameObject.SetActive(true);
                saveItemIcon.SetImage(tempVO.piture);
                lblConsumeTenInfo.text = treasureItemData.treasureTempVO.itemTenNum.ToString();
                saveConsumeLabel.text = (treasureItemData.treasureTempVO.itemNum * 10 - treasureItemData.treasureTempVO.itemTenNum).ToString();
            }
            if (treasureItemCount >= treasureItemData.treasureTempVO.itemNum || treasureItemData.treasureTempVO.isDiamond == 0)
            {
                // A free single draw keeps its free label instead of an item price.
                if (!isFree)
                {
                    objConOneGoldIcon.SetActive(false);
                    objConOneItemIcon.gameObject.SetActive(true);
                    lblConsumeOneInfo.gameObject.SetActive(true);
                    objConOneItemIcon.SetImage(tempVO.piture);
                    lblConsumeOneInfo.text = treasureItemData.treasureTempVO.itemNum.ToString();
                }
            }
        }
        else
        {
            Debug.LogError("探宝消耗的道具不存在，id=" + treasureItemData.treasureTempVO.itemID);
        }
        // This runs last, so the single price label is hidden whenever a free draw is available,
        // whatever the branches above set.
        lblConsumeOneInfo.gameObject.SetActive(!isFree);
    }

    void Update()
    {
        // Counts down only while the card is active, not hidden, has a positive cooldown and has
        // data.
        if (gameObject.activeInHierarchy && !isHideCD && freeCDTime > 0 && treasureItemData != null)
        {
            if (!TreasureDataCenter.lastUpdateTreasureDataTimeLst.ContainsKey(treasureItemData.treasureInfo.id))
            {
                // With no recorded update time for this lottery the data is dropped, and the
                // countdown stays stopped until SetInfo supplies new data.
                treasureItemData = null;
                return;
            }
            float delta = Time.realtimeSinceStartup - TreasureDataCenter.lastUpdateTreasureDataTimeLst[treasureItemData.treasureInfo.id];
            // The cast truncates elapsed seconds before multiplying: with freeCdTime 65000 and 5.7
            // s elapsed, 60000 remains and the label gets 60 seconds.
            freeCDTime = treasureItemData.treasureInfo.freeCdTime - (long)delta * 1000;
            lblConsumeCD.text = MUtils.GetTimeString(freeCDTime / 1000);
            if (freeCDTime <= 0)
            {
                // At zero the data center refreshes this lottery's cooldown, and -1 keeps Update
                // out of here until freeCDTime is reloaded.
                TreasureDataCenter.UpdateTreasureCDInfo(treasureItemData.treasureInfo.id);
                freeCDTime = -1;//停止倒记时计数
            }
        }
    }

    /// <summary>
    /// 设置数据
    /// </summary>
    public void SetInfo(TreasureItemData data)
    {
        // Prices and free state are set first. ShowTreasureItemTimeData then reapplies the free
        // and cooldown visibility with isHideCD in force.
        treasureItemData = data;

        ShowTreasureItemDetailData();
        lblName.text = StormLocalization.Get(treasureItemData.treasureTempVO.treasureName);

        treasureDetailPanel.SetActive(false);

        ShowTreasureItemTimeData();
        RefreshDetailPanelItem(treasureItemData.treasureInfo.id);
    }   

    /// <summary>
    /// 刷新详情界面的道具信息
    /// </summary>
    void RefreshDetailPanelItem(int treasureID)
    {
        LotteryTemplateVO tempLotVo = LotteryTemplateVODataCenter.GetTemplateVO(treasureID);
        if (tempLotVo != null)
        {
            // Nothing is shown when the lottery id has no template.
            detailItem.SetInfo(tempLotVo.showID, tempLotVo.showType, tempLotVo.showNum);
        }
    }

    /// <summary>
    /// 该方法废弃
    /// </summary>
    void SetDropItemData(ref RewardData da, ItemLibraryTemplateVO itemLib)
    {
        da.rewardKind = itemLib.itemType;
        da.rewardCount = itemLib.itemNum;
        da.rewardId = itemLib.itemID;
    }

    public void SetCDShowState(bool isHideCDTime = false)
    {
        // With no argument the cooldown display comes back; visibility is reapplied at once.
        isHideCD = isHideCDTime;
        ShowTreasureItemTimeData();
    }

    void ShowTreasureItemTimeData()
    {
        if (isHideCD)
        {
            // freeCDTime is left unchanged; Update stays idle because of isHideCD.
            objFreeLabel.gameObject.SetActive(false);
            objConsumeCD.gameObject.SetActive(false);
            objTodayFreeTimes.gameObject.SetActive(false);
            return;
        }

        objFreeLabel.SetActive(false);
        // Only the free, cooldown and counter objects are toggled here; prices set by
        // ShowTreasureItemDetailData stay as they were.
        freeCDTime = treasureItemData.treasureInfo.freeCdTime;
        if (treasureItemData.treasureTempVO.freeType == FREE_TYPE_DAILY_FREE)
        {//每天免费一次
            if (treasureItemData.treasureInfo.freeCdTime <= 0)
            {
                objFreeLabel.SetActive(treasureItemData.treasureInfo.leftTimes > 0);
                objConsumeCD.SetActive(false);
                objTodayFreeTimes.gameObject.SetActive(true);
                lblTodayFreeTimes.text = string.Format("{0}/{1}", treasureItemData.treasureInfo.leftTimes, treasureItemData.treasureTempVO.freeNum);
            }
            else
            {
                objConsumeCD.SetActive(true);
                objTodayFreeTimes.gameObject.SetActive(false);
            }
        }
        else if (treasureItemData.treasureTempVO.freeType == FREE_TYPE_CD_FREE)
        {//免费倒记时
            if (treasureItemData.treasureInfo.freeCdTime <= 0)
            {
                objFreeLabel.SetActive(true);
                objThisTimeFree.SetActive(true);
                objConsumeCD.SetActive(false);
                objTodayFreeTimes.gameObject.SetActive(false);
            }
            else
            {
                objConsumeCD.SetActive(true);
                objThisTimeFree.SetActive(false);
                objTodayFreeTimes.gameObject.SetActive(false);
            }
        }
    }

    #region 一次抽奖

    public void TreasureOneTimes()
    {
        if (treasureItemData != null && treasureItemData.treasureInfo != null)
        {
            // The key is the template ID plus the draw count, so single and ten draws keep
            // separate flags. When the warning shows, the draw waits for the notice's confirm
            // callback.
            if (ShowRemainDiamondTip(treasureItemData.treasureTempVO.ID + 1, 1, MakeSureTreasureOne))
            {
                return;
            }
            MakeSureTreasureOne();
        }
    }

    void MakeSureTreasureOne()
    {
        if (IsConsumeEnough(1))
        {
            // The click mask stays on until ToCGOneLottery runs, which is after the effect unless
            // animations are skipped.
            TreasureUIpanel.Instance.ObjClickMask.SetActive(true);
            if (TreasureUIpanel.Instance.isJumpAnimator)
            {
                ToCGOneLottery();
            }
            else
            {
                TreasureUIpanel.Instance.dropsBG.SetActive(true);
                dropsEffect.Play(dropsEffectTime, ToCGOneLottery);
            }
        }
    }

    void ToCGOneLottery()
    {
        // Records oneNum as the amount spent, then sends a single-draw request for this lottery.
        DataEyeUtil.GetInstance().DataEyeCoinLost("Lottery", 2, treasureItemData.treasureTempVO.oneNum);
        TreasureUIpanel.Instance.ObjClickMask.SetActive(false);
        LotteryCGMessage.CG_Lottery(treasureItemData.treasureInfo.id, 1, true);
    }

    #endregion

    #region 十次抽奖

    public void TreasureTenTimes()
    {
        if (treasureItemData != null && treasureItemData.treasureInfo != null)
        {
            // Ten draws always go through a confirmation notice; a pending diamond flag is only
            // cleared here.
            ShowTreasureTenTimeTip(treasureItemData.treasureTempVO.ID + 10, 10, MakeSureTreasureTen);
        }
    }

    void MakeSureTreasureTen()
    {
        if (IsConsumeEnough(10))
        {
            TreasureUIpanel.Instance.ObjClickMask.SetActive(true);
            if (TreasureUIpanel.Instance.isJumpAnimator)
            {
                ToCGTenLottery();
            }
            else
            {
                TreasureUIpanel.Instance.dropsBG.SetActive(true);
                dropsEffect.Play(dropsEffectTime, ToCGTenLottery);
            }
        }
    }

    void ShowTreasureTenTimeTip(int key, int count, System.Action handleFunc)
    {
        if (TreasureDataCenter.remindItemDic.ContainsKey(key) &&
            TreasureDataCenter.remindItemDic[key] == EItemType.Diamond && IsShowRemainAgain(count))
        {
            // Clearing the flag means this warning shows once, until IsConsumeEnough sets it
            // again.
            TreasureDataCenter.remindItemDic.Remove(key);
        }
            // The notice appears whether or not a flag existed, and its confirm button runs
            // handleFunc.
            MUtils.ShowNotice(StormLocalization.Get("TreasureTenTimeTip"), handleFunc, null, LogPanelType.type_01);  

    }

    bool ShowRemainDiamondTip(int key, int count, System.Action handleFunc)
    {
        if (TreasureDataCenter.remindItemDic.ContainsKey(key) &&
            TreasureDataCenter.remindItemDic[key] == EItemType.Diamond && IsShowRemainAgain(count))
        {
            TreasureDataCenter.remindItemDic.Remove(key);
            MUtils.ShowNotice(StormLocalization.Get("TreasureUseDiamondTip"), handleFunc, null, LogPanelType.type_01);         
            // True tells TreasureOneTimes not to draw now; the confirm button calls handleFunc
            // later.
            return true;
        }
        return false;
    }

    /// <summary>
    /// True only when the lottery takes diamonds and the owned items fall short of the price; a
    /// single draw that is currently free never counts.
    /// </summary>
    bool IsShowRemainAgain(int count)
    {
        if (treasureItemData.treasureTempVO.isDiamond != 1)
        {
            return false;
        }
        if (count == 10)
        {
            // Ten draws ignore free state: with itemTenNum 9 and 5 owned, this is true.
            return treasureItemCount < treasureItemData.treasureTempVO.itemTenNum;
        }
        if (treasureItemData.treasureTempVO.freeType == FREE_TYPE_DAILY_FREE && treasureItemData.treasureInfo.leftTimes > 0
            && treasureItemData.treasureInfo.freeCdTime <= 0)
        {
            return false;
        }
        if (treasureItemData.treasureTempVO.freeType == FREE_TYPE_CD_FREE && treasureItemData.treasureInfo.freeCdTime <= 0)
        {
            return false;
        }
        return treasureItemCount < treasureItemData.treasureTempVO.itemNum;
    }

    void ToCGTenLottery()
    {
        // Records itemTenNum as the amount spent, then sends a ten-draw request.
        DataEyeUtil.GetInstance().DataEyeCoinLost("Lottery", 2, treasureItemData.treasureTempVO.itemTenNum);
        TreasureUIpanel.Instance.ObjClickMask.SetActive(false);
        LotteryCGMessage.CG_Lottery(treasureItemData.treasureInfo.id, 10, true);
    }

    #endregion

    /// <summary>
    /// Returns whether the draw may go ahead. When it may not, it opens the material source panel
    /// for diamonds or for the draw item. When a diamond lottery may go ahead, it can flag a later
    /// warning through SetRemindDicValue.
    /// </summary>
    bool IsConsumeEnough(int count)
    {
        bool isEnoughConsume = true;
        int itemTenCount = treasureItemData.treasureTempVO.itemTenNum;
        int itemCount = treasureItemData.treasureTempVO.itemNum;
        // A free single draw passes at once, and is flagged if the owned items could not pay for a
        // paid single draw.
        if (count == 1 && treasureItemData.treasureTempVO.freeType == FREE_TYPE_DAILY_FREE)
        {
            if (treasureItemData.treasureInfo.leftTimes > 0 && treasureItemData.treasureInfo.freeCdTime <= 0)
            {
                if (treasureItemData.treasureTempVO.isDiamond == 1)
                {
                    SetRemindDicValue(treasureItemData.treasureTempVO.ID + count, treasureItemCount, itemCount);
                }
                return isEnoughConsume;
            }
        }
        else if (count == 1 && treasureItemData.treasureTempVO.freeType == FREE_TYPE_CD_FREE)
        {
            if (treasureItemData.treasureInfo.freeCdTime <= 0)
            {
                if (treasureItemData.treasureTempVO.isDiamond == 1)
                {
                    SetRemindDicValue(treasureItemData.treasureTempVO.ID + count, treasureItemCount, itemCount);
                }
                return isEnoughConsume;
            }
        }

        if (count == 10)
        {
            // Ten draws re-read the bag before checking; single draws use the stored count.
            treasureItemCount = BagDataCenter.GetItemNumByID(treasureItemData.treasureTempVO.itemID);
            if (treasureItemCount < itemTenCount)
            {
                if (treasureItemData.treasureTempVO.isDiamond == 1)
                {
                    int tempCount = treasureItemData.treasureTempVO.tenNum;
                    // Diamonds are checked against tenNum only when items fall short; with enough
                    // diamonds the draw goes ahead on diamonds.
                    if (RoleDataCenter.roleInfoData.roleResBean.diamond < tempCount)
                    {
                        UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", 0, EItemType.Diamond);
                        isEnoughConsume = false;
                    }
                }
                else
                {
                    UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", treasureItemData.treasureTempVO.itemID, treasureItemData.treasureTempVO.itemType);
                    isEnoughConsume = false;
                }
            }
            else
            {
                if (treasureItemData.treasureTempVO.isDiamond == 1)
                    SetRemindDicValue(treasureItemData.treasureTempVO.ID + count, treasureItemCount - itemTenCount, itemTenCount);
            }
        }
        else if (treasureItemCount < itemCount)
        {
            // Short on items for a single draw: the same rule as the ten draw, checked against
            // oneNum diamonds.
            if (treasureItemData.treasureTempVO.isDiamond == 1)
            {
                int tempCount = treasureItemData.treasureTempVO.oneNum;
                if (RoleDataCenter.roleInfoData.roleResBean.diamond < tempCount)
                {
                    UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", 0, EItemType.Diamond);
                    isEnoughConsume = false;
                }
            }
            else
            {
                UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", treasureItemData.treasureTempVO.itemID, treasureItemData.treasureTempVO.itemType);
                isEnoughConsume = false;
            }
        }
        else
        {
            // With itemNum 1 and 1 owned, 0 remain after the draw, so the next single draw is
            // flagged.
            if (treasureItemData.treasureTempVO.isDiamond == 1)
                SetRemindDicValue(treasureItemData.treasureTempVO.ID + count, treasureItemCount - itemCount, itemCount);
        }
        return isEnoughConsume;
    }

    void SetRemindDicValue(int key, int tempItemCount, int treasureCount)
    {
        // An existing key is left as it is, so each lottery and count has at most one flag.
        if (!TreasureDataCenter.remindItemDic.ContainsKey(key) && tempItemCount < treasureCount)
        {
            TreasureDataCenter.remindItemDic.Add(key, EItemType.Diamond);
        }
    }

    /// <summary>
    /// 打开抽奖详情界面
    /// </summary>
    public void OnClickDetailBox()
    {
        // SetAllDetailPanelOff runs before this card's panel is opened, so this panel ends up
        // active.
        TreasureUIpanel.Instance.SetAllDetailPanelOff();
        treasureDetailPanel.SetActive(true);
    }
}
