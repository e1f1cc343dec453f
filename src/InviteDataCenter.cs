/*
 * Caches invite activity state from server messages together with lists copied from the static
 * template tables. After each change it signals DynamicDataCenter under the matching data type so
 * listeners refresh. The template lists are copied once, when the first main info arrives. The
 * Update methods patch fields on the cached messages, so after RemoveAllDatas nulls those
 * messages, the Update methods need a fresh Set call first.
 */
using System.Collections.Generic;

public class InviteDataCenter
{
    public static GC_Get_Share_Msg inviteActiveData = new GC_Get_Share_Msg();
    public static GC_Get_ActionCount_Msg actionCountInfo = new GC_Get_ActionCount_Msg();
    public static List<int> inviteRewardidlist = new List<int>();
    public static List<InviteTemplateVO> inviteTemplateVOLst = new List<InviteTemplateVO>();
    public static List<ActiveTemplateVO> activeTemplateVOLst = new List<ActiveTemplateVO>();
    public static bool templateVOLstInited = false;

    public static void SetTemplateVOData()
    {
        // The flag is set before copying; SetInviteMainInfo checks it, so the copy runs once per
        // reset.
        templateVOLstInited = true;
        activeTemplateVOLst.Clear();
        foreach (var tempVO in ActiveTemplateVODataCenter.instance.array)
        {
            activeTemplateVOLst.Add(tempVO);
        }
        inviteTemplateVOLst.Clear();
        foreach (var tempVO in InviteTemplateVODataCenter.instance.array)
        {
            inviteTemplateVOLst.Add(tempVO);
        }
    }

    public static void SetInviteMainInfo(GC_Get_Share_Msg msg)
    {
        if (!templateVOLstInited)
        {
            SetTemplateVOData();
        }
        inviteActiveData = msg;
        DynamicDataCenter.ReceiveData(EmDataType.InviteActiveMainInfo, msg);
    }

    //邀请id
    public static void SetInviteRewardidlist(List<int> rewardidlist)
    {
        // Keeps the caller's list itself, so later UpdateInviteRewardidlist calls add to that same
        // list.
        inviteRewardidlist = rewardidlist;
        DynamicDataCenter.ReceiveData(EmDataType.InviteRewardidInfo);
    }

    public static void UpdateInviteRewardidlist(int rewardid)
    {
        // A reward id is added only once, but the notification fires even for a duplicate.
        if (!inviteRewardidlist.Contains(rewardid))
        {
            inviteRewardidlist.Add(rewardid);
        }
        DynamicDataCenter.ReceiveData(EmDataType.InviteRewardidInfo);
    }

    public static void SetInviteActiveCount(GC_Get_ActionCount_Msg msg)
    {
        actionCountInfo = msg;
        DynamicDataCenter.ReceiveData(EmDataType.InviteActiveCountInfo);
    }

    public static void UpdateInviteActiveRewardInfo(int status)
    {
        actionCountInfo.getactionstatus = status;
        DynamicDataCenter.ReceiveData(EmDataType.InviteActiveCountInfo);
    }

    //更新邀请码状态
    public static void UpdateInviteCodeStateInfo(int status)
    {
        // Unlike SetInviteMainInfo, this notification carries no message object.
        inviteActiveData.invitationstatus = status;
        DynamicDataCenter.ReceiveData(EmDataType.InviteActiveMainInfo);
    }

    public static void UpdateInvitationNumber(int number)
    {
        inviteActiveData.invitationcount = number;
        DynamicDataCenter.ReceiveData(EmDataType.InviteActiveMainInfo);
    }

    public static void RemoveAllDatas()
    {
        inviteActiveData = null;
        actionCountInfo = null;
        inviteRewardidlist.Clear();
        activeTemplateVOLst.Clear();
        inviteTemplateVOLst.Clear();
        templateVOLstInited = false;
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.InviteActiveMainInfo);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.InviteRewardidInfo);
    }
}
