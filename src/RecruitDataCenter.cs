/*
 * Tracks the recruit state: the last GC_Show_Recruit_Msg, the moment it arrived, and which recruit
 * is being played. ShowRecruit stores the message and its receive time, and GetRecruitInfo and
 * GetFreeCountdown read from them. PlayRecruit uses both to decide whether a recruit can go ahead
 * as free, paid with items or paid with diamonds, and it records the chosen IDs and callbacks for
 * the later result. SendDataEyes reports the cost and reward of the template that PlayRecruit last
 * looked up, so it depends on a prior PlayRecruit call.
 */
using System.Collections.Generic;

public class RecruitDataCenter
{
    #region 值
    public const int RecruitItemID = 7;
    public static GC_Show_Recruit_Msg recruitData;
    /// <summary>
    /// Holds the cooldown of recruit ID 2 and is replaced by ShowRecruit. The large default stays
    /// in place until the first message arrives.
    /// </summary>
    public static long FreeTime = 1000000000;
    /// <summary>
    /// Stores the receive time in FILETIME ticks of 100 nanoseconds, which is the base
    /// GetFreeCountdown measures elapsed time from.
    /// </summary>
    public static long dataReceiveTime = - 1;

    public static int curPlayRecruitOnceID = 0;
    public static int curPlayRectuitID = 0;
    public static int curPlayRecruitTenID = 0;
    public delegate int againCallbackDel(int useDiamond);
    public static System.Action<int> againCallback = null;
    public static System.Action<int> againTenCallback = null;

    public static bool isOpenLimitRecruitVip = false;

    /// <summary>
    /// 提醒需要物品的数据
    /// </summary>
    public static Dictionary<int, EItemType> remindItemDic = new Dictionary<int, EItemType>();

    /// <summary>
    /// 是否勾选了十次招贤不提醒,为客户端专用字段
    /// </summary>
    public static bool tenTimesTipIsClose = false;

    /// <summary>
    /// Holds the template from the last PlayRecruit call. SendDataEyes reads it, and it is null
    /// before PlayRecruit has run.
    /// </summary>
    private static PubFreeTemplateVO curryRecruitTmpl = null;
    #endregion

    #region 方法

    public static void RemoveAllDatas()
    {
        recruitData = null;
        curPlayRectuitID = 0;
        curPlayRecruitTenID = 0;
        dataReceiveTime = 1;
        FreeTime = 1000000000;
        isOpenLimitRecruitVip = false;
        remindItemDic.Clear();
        tenTimesTipIsClose = false;
    }

    //收到配置表数据
    public static void ShowRecruit(GC_Show_Recruit_Msg msg)
    {
        foreach (RecruitInfo recruit in msg.recruitList)
        {
            // Only recruit ID 2 sets FreeTime, and the loop stops at the first match. If no entry
            // matches, the previous value is kept.
            if (recruit.recruitId == 2)
            {
                FreeTime = recruit.freeCdTime;
                break;
            }
        }
        // The cooldowns in the message are counted from this moment, and GetFreeCountdown
        // subtracts the time elapsed since then.
        dataReceiveTime = System.DateTime.Now.ToFileTime();
        recruitData = msg;
        DynamicDataCenter.ReceiveData(EmDataType.RECRUIT_SHOW, msg);
    }

    //数据被消耗
    public static void HeroRecruit(GC_Hero_Recruit_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.RECRUIT_HERO, msg);
    }

    /// <summary>
    /// 获取招贤类型的数据
    /// </summary>
    /// <param name="recruitID"></param>
    /// <returns></returns>
    public static RecruitInfo GetRecruitInfo(int recruitID)
    {
        if (recruitData == null)
        {
            return null;
        }
        // Linear search that returns the first entry with the given ID. It returns null when no
        // message is cached or when no entry matches.
        for (int idx = 0; idx < recruitData.recruitList.Count; idx++)
        {
            if (recruitID == recruitData.recruitList[idx].recruitId)
            {
                return recruitData.recruitList[idx];
            }
        }
        return null;
    }

    /// <summary>
    /// 尝试招贤
    /// </summary>
    /// <param name="curRecruitID"></param>
    /// <param name="isFree">0 正常一次 1免费一次</param>
    /// <param name="useItemOrDiamond">0 消耗道具 1消耗钻石</param>
    /// <param name="callback"></param>
    /// <returns></returns>
    public static bool PlayRecruit(int curRecruitID, ref int isFree, int useItemOrDiamond,
        System.Action<int> callback = null, System.Action<int> callbackTen = null, int recruitOnceID = 0, int recruitTenID = 0)
    {
        curryRecruitTmpl = PubFreeTemplateVODataCenter.GetTemplateVO(curRecruitID);
        RecruitInfo curryRecruitInfo = GetRecruitInfo(curRecruitID);
        // Both the template and the server entry are required. If either is missing the call
        // returns false and isFree is left unchanged.
        if (curryRecruitTmpl == null || curryRecruitInfo == null)
        {
            return false;
        }

        CommonItemInfoBundle commonItemInfo = MaterialOriginPanel.GetCommonItemInfo(curryRecruitTmpl.itmeType, curryRecruitTmpl.itmeID);
        // The callbacks are stored before any check is made, so even a failed attempt replaces the
        // previous ones.
        againCallback = callback;
        againTenCallback = callbackTen;
        // This is the free path: the template has a cooldown and that cooldown has run out. isFree
        // is set to 1 and no item or diamond check is made.
        if (curryRecruitTmpl.freeCD > 0 && GetFreeCountdown(curryRecruitInfo) == 0)
        {
            //免费刷新        
            if (curryRecruitTmpl.useDiamond > 0)
            {
                SetRemindDicValue(curryRecruitTmpl.ID, commonItemInfo.ownCount, curryRecruitTmpl.itmeNum);
            }
            curPlayRectuitID = curRecruitID;
            curPlayRecruitOnceID = recruitOnceID;
            curPlayRecruitTenID = recruitTenID;
            isFree = 1;
            return true;
        }

        //普通招贤，只有月卡等级不够时，提示是否使用钻石招贤
        if ((curryRecruitTmpl.ID == 7 || curryRecruitTmpl.ID ==8)
            && RoleDataCenter.GetVipPrivilegeTemplateVo().pubRecruitDiamond != 1 && !isOpenLimitRecruitVip)
        {
            if (MUtils.CheckUserDiamondAndShowNotice(curryRecruitTmpl.useDiamond) == false)
            {
                return false;
            }
        }
        else
        {
            // In every other case, a useItemOrDiamond of 0 means items: if too few are owned,
            // MaterialOriginPanel opens for the missing item and the call fails. Any other value
            // means diamonds, which are checked only when the template has a diamond cost.
            if (useItemOrDiamond == 0)
            {
                //检查物品
                if (curryRecruitTmpl.itmeNum > commonItemInfo.ownCount)
                {
                    UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", curryRecruitTmpl.itmeID, curryRecruitTmpl.itmeType);
                    return false;
                }
            }
            else
            {
                //检查钻石
                if (curryRecruitTmpl.useDiamond > 0)
                {
                    if (MUtils.CheckUserDiamondAndShowNotice(curryRecruitTmpl.useDiamond) == false)
                    {
                        return false;
                    }
                }
            }
        }       

        // This is reached only after a check has passed. The paid path sets isFree to 0 and
        // records the same IDs as the free path does.
        isFree = 0;
        curPlayRectuitID = curRecruitID;
        curPlayRecruitOnceID = recruitOnceID;
        curPlayRecruitTenID = recruitTenID;
        return true;
    }

    /// <summary>
    /// 招贤音符上报
    /// </summary>
    public static void SendDataEyes()
    {
            // The template's diamond cost is reported as spent and its reward as gained, and
            // nothing here checks which path PlayRecruit took.
            DataEyeUtil.GetInstance().DataEyeCoinLost("Recruit", 2, curryRecruitTmpl.useDiamond);
            DataEyeUtil.GetInstance().DataEyeCoinGain("Recruit", curryRecruitTmpl.rewardItemType, curryRecruitTmpl.rewardItemNum);
      
    }

    //增加/修改提醒
    static void SetRemindDicValue(int key, long tempItemCount, int treasureCount)
    {
      

    }

    /// <summary>
    /// 是否有再来一次按钮
    /// </summary>
    public static bool IsShowRemainAgain(int recruitID)
    {
        PubFreeTemplateVO currTemplateVo = PubFreeTemplateVODataCenter.GetTemplateVO(recruitID);
        if (currTemplateVo == null)
        {
            return false;
        }
        CommonItemInfoBundle commonItemInfo = MaterialOriginPanel.GetCommonItemInfo(currTemplateVo.itmeType, currTemplateVo.itmeID);
        // Returns true only when fewer items are owned than the template needs and the template
        // also has a diamond price.
        return( commonItemInfo.ownCount < currTemplateVo.itmeNum) && (currTemplateVo.useDiamond > 0);
    }

    public static bool IsHero(int isFragment)
    {
        // Only the value 1 counts, and any other value returns false.
        return 1 == isFragment;
    }

    public static int GetTopRecruitEnableVIP(bool isUseItem)
    {
        VipPrivilegeTemplateVO[] array = VipPrivilegeTemplateVODataCenter.instance.array;
        // Defaults to the VIP level of the last entry when no level enables the chosen payment.
        // Otherwise it returns the first entry, in array order, whose flag is 1. An empty array
        // causes an index exception.
        int maxEnableVip = array[array.Length - 1].vipLv;
        if (isUseItem)
        {
            // pubRecruitItem 招贤激活道具要求
            for (int idx = 0; idx < array.Length; idx++)
            {
                if (1 == array[idx].pubRecruitItem)
                {
                    maxEnableVip = array[idx].vipLv;
                    break;
                }
            }
        }
        else
        {
            // pubRecruitDiamond 招贤激活钻石要求
            for (int idx = 0; idx < array.Length; idx++)
            {
                if (1 == array[idx].pubRecruitDiamond)
                {
                    maxEnableVip = array[idx].vipLv;
                    break;
                }
            }
        }
        return maxEnableVip;
    }

    public static long GetFreeCountdown(RecruitInfo info)
    {
        // ToFileTime counts 100-nanosecond ticks, so dividing by 10000 gives milliseconds, which
        // means freeCdTime is compared as milliseconds. For example, 5000 remaining at receipt
        // with 2000 ms elapsed gives 3000. Any negative result is clamped to 0.
        long tmpTotalDis = (System.DateTime.Now.ToFileTime() - dataReceiveTime) / 10000;
        long TmpS = info.freeCdTime - tmpTotalDis;
        if (TmpS < 0)
        {
            return 0;
        }
        else
        {
            return TmpS;
        }
    }
    #endregion
}
