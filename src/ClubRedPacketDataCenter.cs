/*
 * Holds the client's copy of club red-packet state: send and pick counters, packets the player
 * owns, recent packets the player sent, and the club's packet list. Each setter replaces or
 * patches one of these from a server message, then notifies DynamicDataCenter under that list's
 * data type so open panels refresh. Owned packets are re-sorted by SortCPRoleGift after every
 * change. The recent-sent list is capped at the configured feeMsgNum by dropping its oldest
 * entries. RemoveAllData resets everything and drops the registered data and callbacks.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 道具红包数据中心
/// </summary>
public class ClubRedPacketDataCenter : MonoBehaviour
{
    /// <summary>
    /// Values compared against a packet's isGet field.
    /// </summary>
    public const int REDPACKET_ALREADY_GET = 1;
    public const int REDPACKET_NOT_GET = 0;
    public const int REDPACKET_SYSTEM_COIN = 1;//金币
    public const int REDPACKET_SYSTEM_DIAMOND = 2;//钻石
    public const int REDPACKET_SYSTEM_ITEM = 3;//物品
    public const int REDPACKET_ROLE_COIN = 4;//金币
    public const int REDPACKET_ROLE_DIAMOND = 5;//钻石
    public const int REDPACKET_ROLE_ITEM = 6;//物品

    public const int ALLOW_ANYONE_ENTER = 1;//允许任何人进入
    public const int NEED_APPLY = 2;//需要申请
    public const int FORBIDDEN_ANYONE_ENTER = 3;//禁止任何人进入

    /// <summary>
    /// Operation codes matched against operType in the two Update...List methods. Any other value
    /// changes nothing, but listeners are still notified.
    /// </summary>
    public static int UpdateDelete = 0;
    public static int UpdateAdd = 1;
    public static int UpdateModify = 2;

    /// <summary>
    /// 俱乐部红包使用、领取次数
    /// </summary>
    public static int sendTimes;
    public static int getTimes;

    /// <summary>
    /// 玩家身上的红包数据（可进行发送操作）
    /// </summary>
    public static List<RoleGiftInfoBean> roleGiftInfoList = new List<RoleGiftInfoBean>();

    /// <summary>
    /// 玩家发出的红包数据，用于查看最近收到过的红包（可进行领取操作）
    /// </summary>
    public static List<MyGiftInfoBean> myGiftInfoList = new List<MyGiftInfoBean>();

    /// <summary>
    /// 俱乐部红包数据，充斥俱乐部审批流程（可进行撤销操作）
    /// </summary>
    public static List<ClubGiftInfoBean> clubGiftInfoList = new List<ClubGiftInfoBean>();

    /// <summary>
    /// 记录上次选择过的红包类型
    /// </summary>
    public static ClubRedPacketSendChooseItem ChoosedSendPacketCtrl;

    public static void UpdateCPSendTimes(int msg)
    {
        sendTimes = msg;
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_REDPACKET_SEND_TIMES, msg);
    }

    public static void UpdateCPGetTimes(int msg)
    {
        getTimes = msg;
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_REDPACKET_PICK_TIMES, msg);
    }

    public static void SetCPRoleGiftInfoList(List<RoleGiftInfoBean> msg)
    {
        roleGiftInfoList = msg;
        // Sorts the passed list in place, because the field now refers to that same list object.
        roleGiftInfoList.Sort(SortCPRoleGift);
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_ROLE_REDPACKET_INFO, msg);
    }

    private static int SortCPRoleGift(RoleGiftInfoBean beanA, RoleGiftInfoBean beanB)
    {
        // Sort order is isGet ascending (0, not claimed, before 1), then giftState ascending, then
        // the most remaining uses first.
        if (beanA.isGet != beanB.isGet)
        {
            return beanA.isGet.CompareTo(beanB.isGet);
        }

        if (beanA.giftState != beanB.giftState)
        {
            return beanA.giftState.CompareTo(beanB.giftState);
        }

        // Remaining uses are the template's feeNum minus useNum. For example, feeNum 10 and useNum
        // 3 leave 7, which sorts ahead of a packet with 2 left.
        ClubFeeTemplateVO vo1 = ClubFeeTemplateVODataCenter.GetTemplateVO(beanA.giftId);

        ClubFeeTemplateVO vo2 = ClubFeeTemplateVODataCenter.GetTemplateVO(beanB.giftId);

        int leftA = (vo1.feeNum - beanA.useNum);
        int leftB = (vo2.feeNum - beanB.useNum);

        // Comparing B against A reverses the order, so the larger remainder comes first.
        return leftB.CompareTo(leftA);
    }

    public static void UpdateCPRoleGiftInfoList(int operType, RoleGiftInfoBean msg)
    {
        if (operType == UpdateDelete)
        {
            for (int i = 0; i < roleGiftInfoList.Count; i++)
            {
                if (roleGiftInfoList[i].giftKey == msg.giftKey)
                {
                    // Removal stops at the first matching giftKey.
                    roleGiftInfoList.Remove(roleGiftInfoList[i]);
                    break;
                }
            }
        }
        else if (operType == UpdateAdd)
        {
            roleGiftInfoList.Add(msg);
        }
        else if (operType == UpdateModify)
        {
            //有领取次数限制的红包领完后只是不可使用但依旧要作为红包信息保存 UI上进行灰态表现
            for (int i = 0; i < roleGiftInfoList.Count; i++)
            {
                if (roleGiftInfoList[i].giftKey == msg.giftKey)
                {
                    // The incoming bean replaces the stored one whole. A giftKey that is not in
                    // the list is ignored.
                    roleGiftInfoList[i] = msg;
                    break;
                }
            }
        }

        // Re-sorting after every operation puts additions and state changes in their ranked
        // position. Listeners receive the single changed bean, not the whole list.
        roleGiftInfoList.Sort(SortCPRoleGift);
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_ROLE_REDPACKET_INFO, msg);
    }

    public static bool IsRoleHaveCanGetRoleRedPacket()
    {
        foreach (RoleGiftInfoBean item in roleGiftInfoList)
        {
            // Returns true as soon as one common-type packet that has not been claimed still has
            // uses left. Packets whose template lookup returns null are skipped.
            if (item.giftState == (int)ClubFeeTemplateVO.FEETYPE.COMMONTYPE && item.isGet == REDPACKET_NOT_GET)
            {
                ClubFeeTemplateVO tempVO = ClubFeeTemplateVODataCenter.GetTemplateVO(item.giftId);
                
                if (tempVO != null && item.useNum < tempVO.feeNum)
                {
                    return true;
                }
            }
        }

        return false;
    }

    public static void SetCPMyGiftInfoList(List<MyGiftInfoBean> msg)
    {
        // Keeps only the newest feeMsgNum entries by dropping from the front. For example, 25
        // entries with a cap of 20 removes indices 0-4. The caller's list is trimmed and then
        // adopted directly.
        if (msg.Count > StaticDataCenter.GetClubConstVO().feeMsgNum)
        {
            msg.RemoveRange(0, msg.Count - StaticDataCenter.GetClubConstVO().feeMsgNum);
        }
        myGiftInfoList = msg;
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_MY_REDPACKET_INFO, msg);
    }

    public static void UpdateCPMyGiftInfoList(MyGiftInfoBean msg)
    {
        
        // The equality test holds while the list never exceeds the cap, which the setter's trim
        // and this eviction keep true. The oldest entry, at index 0, is removed first.
        if (myGiftInfoList.Count == StaticDataCenter.GetClubConstVO().feeMsgNum)
        {
            myGiftInfoList.RemoveAt(0);
        }
        myGiftInfoList.Add(msg);
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_MY_REDPACKET_INFO, msg);
    }

    public static void SetCPClubGiftInfoList(List<ClubGiftInfoBean> msg)
    {
        // Unlike owned packets, this list keeps the server's order and is not sorted.
        clubGiftInfoList = msg;
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_CLUB_REDPACKET_INFO, msg);
    }

    public static void UpdateCPClubGiftInfoList(int operType, ClubGiftInfoBean msg)
    {
        if (operType == UpdateDelete)
        {
            for (int i = 0; i < clubGiftInfoList.Count; i++)
            {
                if (clubGiftInfoList[i].giftKey == msg.giftKey)
                {
                    clubGiftInfoList.Remove(clubGiftInfoList[i]);
                    break;
                }
            }
        }
        else if (operType == UpdateAdd)
        {
            // Appended at the end; the club list is never re-sorted here.
            clubGiftInfoList.Add(msg);
        }
        else if (operType == UpdateModify)
        {
            for (int i = 0; i < clubGiftInfoList.Count; i++)
            {
                if (clubGiftInfoList[i].giftKey == msg.giftKey)
                {
                    clubGiftInfoList[i] = msg;
                    break;
                }
            }
        }
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_CLUB_REDPACKET_INFO, msg);
    }

    public static bool IsGetTimesEnough()
    {
        // True while the used count is strictly below the limit. For example, a limit of 5 with 4
        // picks gives true, and with 5 picks gives false.
        return StaticDataCenter.GetClubConstVO().getFeeLimit > getTimes;
    }

    public static bool IsSendTimesEnough()
    {
        return StaticDataCenter.GetClubConstVO().sendFeeLimit > sendTimes;
    }

    /// <summary>
    /// Orders fee templates by ascending feeLevel, for callers passing it to List.Sort.
    /// </summary>
    public static int RedPackageSortFunc(ClubFeeTemplateVO rpA, ClubFeeTemplateVO rpB)
    {
        return rpA.feeLevel.CompareTo(rpB.feeLevel);
    }

    public static void RemoveAllData()
    {
        sendTimes = 0;
        getTimes = 0;
        // The lists are cleared in place, so any other reference to the same list object is
        // emptied too.
        roleGiftInfoList.Clear();
        myGiftInfoList.Clear();
        clubGiftInfoList.Clear();
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.CLUB_REDPACKET_SEND_TIMES);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.CLUB_REDPACKET_PICK_TIMES);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.CLUB_ROLE_REDPACKET_INFO);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.CLUB_MY_REDPACKET_INFO);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.CLUB_CLUB_REDPACKET_INFO);
    }
}
