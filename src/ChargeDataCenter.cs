/*
 * Keeps the client's recharge state in static fields: the flash-sale offer and when it arrived,
 * the first-recharge status, the per-item first-recharge double entries and the month cards. Each
 * Receive or Update handler stores the server message and then calls DynamicDataCenter.ReceiveData
 * with the matching EmDataType so that registered listeners refresh. Some handlers also reset the
 * main city top buttons or the red points. Getters return the stored objects and lists themselves,
 * so callers see later updates. The template helpers filter charge items by platform and by
 * whether a status template exists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ChargeDataCenter
{
    /// <summary>
    /// Set to true only by ReceiveFirstRechargeInfo when the stored first-recharge status goes from
    /// 1 to 2. It is cleared by RemoveAllDatas.
    /// </summary>
    public static bool canPlayFirstRechargeReward = false;

    private static GC_Charge_First_Msg firstRechargeInfo;

    private static List<ChargeFirstDoubleInfo> chargeFirstDouble = new List<ChargeFirstDoubleInfo>();

    /// <summary>
    /// Value of Time.realtimeSinceStartup, in seconds, when bestSellData arrived.
    /// GetBestSellRemainTime subtracts the time elapsed since then.
    /// </summary>
    public static float bestSellDataGetTime = 0;

    public static GC_Get_SeckillCharge_Msg bestSellData;

    private static List<MonthCardInfo> monthCardList = new List<MonthCardInfo>();

    public const int APPSTORE = 1;

    public const int ANDROID = 2;

    public static bool hasGetDailyVipGifBag = false;

    /// <summary>
    /// Seconds in one day: 24 * 3600 = 86400.
    /// </summary>
    public static int DayHaveSec = 24 * 3600;

    public static void ReceiveBestSellInfo(GC_Get_SeckillCharge_Msg info)
    {
        ChargeDataCenter.bestSellData = info;
        // Recording the arrival time lets the remaining time count down locally, with no further
        // server messages.
        bestSellDataGetTime = Time.realtimeSinceStartup;
        // The top button group is reset both before and after listeners of the best-sell data are
        // notified.
        if (MainCityUIPanel.instance != null) MainCityUIPanel.instance.ResetTopBtnGroup();
        DynamicDataCenter.ReceiveData(EmDataType.BESTSELLINFO);
        if (MainCityUIPanel.instance != null) MainCityUIPanel.instance.ResetTopBtnGroup();
    }

    public static void ReceiveBestSellRewardResult(GC_Get_SeckillReward_Msg info)
    {
        DynamicDataCenter.ReceiveData(EmDataType.BESTSELLREWARD);
        if (MainCityUIPanel.instance != null) MainCityUIPanel.instance.ResetTopBtnGroup();
    }

    public static void ReceiveFirstRechargeInfo(GC_Charge_First_Msg info)
    {
        // The flag is raised only on a change from status 1 to status 2 against an earlier stored
        // message. The very first message never raises it. Once raised, it stays raised until
        // RemoveAllDatas.
        if (ChargeDataCenter.firstRechargeInfo != null && ChargeDataCenter.firstRechargeInfo.chargeFirst == 1 && info.chargeFirst == 2)
            ChargeDataCenter.canPlayFirstRechargeReward = true;

        ChargeDataCenter.firstRechargeInfo = info;
        DynamicDataCenter.ReceiveData(EmDataType.FIRST_RECHARGE_DATA);
        RedPointManager rpm = RedPointManager.GetInstance();
        rpm.FirstRechargeCanGet();

        if (MainCityUIPanel.instance != null) MainCityUIPanel.instance.ResetTopBtnGroup();
    }

    public static GC_Charge_First_Msg GetFirstRechargeInfo()
    {
        return ChargeDataCenter.firstRechargeInfo;
    }

    public static void ReceiveFirstRechargeDoubleInfo(GC_Charge_First_Double_Msg info)
    {
        // The message's list replaces the stored reference, so later updates change that same list
        // object.
        ChargeDataCenter.chargeFirstDouble = info.chargeFirstDoubleList;

        DynamicDataCenter.ReceiveData(EmDataType.FIRST_RECHARGE_DOUBLE_DATA);
    }

    public static void UpdateFirstRechargeDoubleInfo(GC_Update_Charge_First_Double_Msg info)
    {
        // Replaces the entry with the same chargeId, or appends one if there is none. The break
        // right after Remove ends the loop before enumeration would go on over the modified list.
        // The updated entry always ends up at the end of the list.
        foreach (ChargeFirstDoubleInfo chargeInfo in chargeFirstDouble)
        {
            if (chargeInfo.chargeId == info.chargeFirstDouble.chargeId)
            {
                chargeFirstDouble.Remove(chargeInfo);
                break;
            }
        }

        ChargeDataCenter.chargeFirstDouble.Add(info.chargeFirstDouble);

        DynamicDataCenter.ReceiveData(EmDataType.FIRST_RECHARGE_DOUBLE_DATA);
    }

    public static List<ChargeFirstDoubleInfo> GetFirstRechargeDoubleInfo()
    {
        return ChargeDataCenter.chargeFirstDouble;
    }

    public static void ReceiveMonthCardInfo(GC_Show_MonthCard_Info_Msg info)
    {
        // Rebuilds the list from scratch and keeps only cards whose rechargeId has a status
        // template. Cards without a template are dropped without notice.
        ChargeDataCenter.monthCardList.Clear();
        foreach (MonthCardInfo monthCard in info.monthCardList)
        {
            if (ChargeStatusTemplateVODataCenter.GetTemplateVO(monthCard.rechargeId) != null)
                ChargeDataCenter.monthCardList.Add(monthCard);
        }

        DynamicDataCenter.ReceiveData(EmDataType.MONTH_CARD_DATA);
    }

    public static void UpdateMonthCardInfo(GC_Update_MonthCard_Info_Msg info)
    {
        // Uses the same replace-or-append pattern as the double list. The difference is that the
        // new card is added only if its rechargeId has a status template, so an update can leave a
        // card removed.
        foreach (MonthCardInfo monthCard in monthCardList)
        {
            if (monthCard.rechargeId == info.monthCardList.rechargeId)
            {
                monthCardList.Remove(monthCard);
                break;
            }
        }
        if (ChargeStatusTemplateVODataCenter.GetTemplateVO(info.monthCardList.rechargeId) != null)
            ChargeDataCenter.monthCardList.Add(info.monthCardList);

        NotificationManager.GetInstance().NotifySignIn ();//月卡信息更新，红点更新

        DynamicDataCenter.ReceiveData(EmDataType.MONTH_CARD_DATA);
    }

    public static List<MonthCardInfo> GetMonthCardInfo()
    {
        return ChargeDataCenter.monthCardList;
    }

    public static void RemoveAllDatas()
    {
        // bestSellDataGetTime is not reset. It is only read while bestSellData is non-null.
        ChargeDataCenter.bestSellData = null;
        ChargeDataCenter.hasGetDailyVipGifBag = false;

        ChargeDataCenter.canPlayFirstRechargeReward = false;
        ChargeDataCenter.firstRechargeInfo = null;
        if(chargeFirstDouble !=null)
            chargeFirstDouble.Clear();
        if(monthCardList !=null)
            monthCardList.Clear();
        // Only these three data types lose their registered callbacks here.
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.MONTH_CARD_DATA);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.ChaosBelleInfo);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.ChaosBelleReceive);
    }
    public static int GetFirstChargeStatus()
    {
        // Returns 0 until a first-recharge message has been received, and the server's chargeFirst
        // value after that.
        if (ChargeDataCenter.firstRechargeInfo == null)
            return 0;
        else return ChargeDataCenter.firstRechargeInfo.chargeFirst;
    }

    public static List<ChargeTemplateVO> GetChargeStatusTempData()
    {
        // Builds a new list on each call. It keeps, in array order, the templates whose platform
        // equals DownloadManager.AppId and whose statusID has a status template.
        List<ChargeTemplateVO> result = new List<ChargeTemplateVO>();
        foreach (ChargeTemplateVO chargeVO in ChargeTemplateVODataCenter.instance.array)
        {
            if (chargeVO.platform != DownloadManager.AppId) continue;
            if (ChargeStatusTemplateVODataCenter.GetTemplateVO(chargeVO.statusID) != null) result.Add(chargeVO);
        }
        return result;
    }

    public static ChargeTemplateVO GetChargeTemplateVOByStatus(int status)
    {
        // Rebuilds the filtered list on every call and returns the first entry with the given
        // statusID, or null if none matches.
        List<ChargeTemplateVO> chargeTempVOs = GetChargeStatusTempData();

        for (int i = 0; i < chargeTempVOs.Count; i++)
        {
            if (chargeTempVOs[i].statusID == status)
                return chargeTempVOs[i];
        }

        return null;
    }
    public static void ChooseWayToCharge(ChargeTemplateVO chargeVO)
    {
        // The chooser panel opens only when both GM checks return false. If either check returns
        // true, the SDK recharge starts directly.
        if (!FunctionOpenMgr.CheckFunctionOffByGM((int)EmFunction.SDK_Show_JU_HE))
        {
            if (!FunctionOpenMgr.CheckFunctionOffByGM((int)EmFunction.SDK_Show_JU_HE_CHARGE))
            {
                JuheChoosePanel panel = UIPanelManagerGlobal.instance.OpenPanel("Global/JuHePanel") as JuheChoosePanel;
                panel.SetChargeTmpl(chargeVO);
            }
            else
            {
                RechargeManager.GetInstance().SDKRecharge(chargeVO);
            }
        }
        else
        {
            RechargeManager.GetInstance().SDKRecharge(chargeVO);
        }
    }

    public static void OnDailyGiftStatusUpdate(int status)
    {
        // Only status 1 counts as received; any other value clears the flag.
        hasGetDailyVipGifBag = status == 1 ? true : false;

        UIRechargePanel panel = UIPanelManagerLocal.instance.GetPanelSimply("City/RechargePanel") as UIRechargePanel;
        // If no recharge panel is returned, only the flag changes.
        if (panel != null)
            panel.OnDailyGiftStatusUpdate();
    }

    public static bool IsFitToShowBestSellOpen()
    {
        // The sale is shown only when one is stored, its seckillid is not -1, time remains and its
        // status is not 3.
        if (bestSellData == null)
            return false;
        long remainTime = GetBestSellRemainTime();
        if (bestSellData.seckillid.Equals(-1) || (remainTime <= 0) || bestSellData.status == 3)
            return false;
        else
            return true;
    }

    public static long GetBestSellRemainTime()
    {
        // surplustime is treated as milliseconds, because elapsed seconds are multiplied by 1000
        // before they are subtracted. Example: surplustime 60000 with 15.5 s since arrival gives
        // 60000 - 15500 = 44500. The result goes negative after expiry, and
        // IsFitToShowBestSellOpen treats anything <= 0 as ended.
        if (bestSellData == null)
            return 0;
        else
            return bestSellData.surplustime - (long)((Time.realtimeSinceStartup - bestSellDataGetTime) * 1000);
    }
    public static void GetChaosBelleInfo(GC_Show_Belles_Msg msg)
    {
        // Nothing is stored here. The message is passed to listeners as the only element of the
        // argument array.
        DynamicDataCenter.ReceiveData(EmDataType.ChaosBelleInfo, new object[] { msg });
    }
    public static void GetChaosBelleReceive(GC_Get_Belles_Award_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.ChaosBelleReceive, new object[] { msg });
    }
}
