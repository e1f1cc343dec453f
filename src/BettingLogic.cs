/*
 * Keeps the state of a betting activity that has two server variants, told apart by functionID (24
 * or 144). It passes server replies on to the betting panel and the main-city buttons. An info
 * reply is accepted only with status 1, and a DiamondClon reply is copied into the shared
 * GC_Get_MammonInfo_Msg so readers see one shape. IsAcivityEnd combines the variant, remaining
 * time, remaining count and the VIP table.
 */
using UnityEngine;
using System.Collections.Generic;

public static class BettingLogic
{
    public static GC_Get_MammonInfo_Msg bettingData = new GC_Get_MammonInfo_Msg();
    public static List<Rolemammon> playerBettingMsgList = new List<Rolemammon>();
    /// <summary>
    /// Taken from DateTime.Now.Ticks (100 ns units) each time bettingData is replaced.
    /// </summary>
    public static long dataGetTime = 0;
    public static int functionID = 0;
    public static bool isEnd = false;

    public static void OnPanelOpened()
    {
        // Only the DiamondClon info handler sets 144; any other value, including the initial 0,
        // requests the Mammon broadcast.
        if (functionID == 144)
        {
            DiamondclonCGMessage.CG_DiamondClon_Broad(true);
        }
        else
        {
            MammonCGMessage.CG_Mammon_Broad(true);
        }
    }

    public static void OnBettingDataRecieved(GC_Get_MammonInfo_Msg msg)
    {
        // Any status other than 1 leaves functionID, bettingData and the panels untouched.
        if (msg.status == 1)
        {
            functionID = 24;
        }
        else
        {
            return;
        }
        bettingData = msg;
        dataGetTime = System.DateTime.Now.Ticks;
        if (BettingPanel.instance != null)
            BettingPanel.instance.OnPlayerDataReceived();

        if (MainCityUIPanel.instance != null)
            MainCityUIPanel.instance.ResetTopBtnGroup();
    }

    public static void OnBettingDataRecieved(GC_Get_DiamondClonInfo_Msg msg)
    {
        if (msg.status == 1)
        {
            functionID = 144;
        }
        else
        {
            return;
        }
        bettingData = new GC_Get_MammonInfo_Msg();
        bettingData.feedback = msg.feedback;
        bettingData.status = msg.status;
        bettingData.surplustime = msg.surplustime;
        bettingData.surpluscount = msg.surpluscount;
        bettingData.totaldiamond = msg.totaldiamond;
        bettingData.optionalSize = msg.optionalSize;
        bettingData.optionalData = msg.optionalData;
        bettingData.surplustime = msg.surplustime;
        dataGetTime = System.DateTime.Now.Ticks;
        if (BettingPanel.instance != null)
            BettingPanel.instance.OnPlayerDataReceived();

        if (MainCityUIPanel.instance != null)
            MainCityUIPanel.instance.ResetTopBtnGroup();
    }

    public static void OnPlayerBettingMsgListReceived(GC_Mammon_Broad_Msg msg)
    {
        // The list is kept by reference and reversed in place, so the message's own list is
        // reversed as well.
        playerBettingMsgList = msg.mammonList;
        playerBettingMsgList.Reverse();
        if (BettingPanel.instance != null)
            BettingPanel.instance.OnPlayerMsgReceived();
    }

    public static void OnPlayerBettingMsgListReceived(GC_DiamondClon_Broad_Msg msg)
    {
        playerBettingMsgList = msg.mammonList;
        playerBettingMsgList.Reverse();
        if (BettingPanel.instance != null)
            BettingPanel.instance.OnPlayerMsgReceived();
    }


    public static void OnBettingDataUpdated(GC_Mammon_Betting_Msg msg)
    {
        if (BettingPanel.instance != null)
            BettingPanel.instance.OnPlayRewardReceived(msg.diamond);
    }

    public static void OnBettingDataUpdated(GC_DiamondClon_Betting_Msg msg)
    {
        if (BettingPanel.instance != null)
            BettingPanel.instance.OnPlayRewardReceived(msg.diamond);
    }

    public static void ChangeRoleDiamond(int changeValue)
    {
        // changeValue is signed, so a negative value spends diamonds; PLAYERINFO listeners then
        // pick up the new total.
        RoleDataCenter.roleInfoData.roleResBean.diamond += changeValue;
        DynamicDataCenter.ReceiveData(EmDataType.PLAYERINFO);
    }

    public static bool IsAcivityEnd(int functionid)
    {
        // Asking about the variant that is not current always counts as ended.
        if (functionID != functionid)
        {
            return true;
        }
        if (isEnd || bettingData.surplustime <= 0)
        {
            return true;
        }

        // With no bets left, the activity stays open while some higher VIP level grants a larger
        // mammon value.
        if (bettingData.surpluscount == 0 && GetNextMoreMammonVip()==null)
        {
            return true;
        }

        return false;
    }

    public static VipPrivilegeTemplateVO GetNextMoreMammonVip()
    {
        int playerVip = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;
        // For VIP 3, curTVO is level 4 and levels 5, 6, ... are tried in turn. The scan returns
        // the first level with a larger mammon than level 4, or null once a level has no template.
        int curVip = playerVip + 1;
        VipPrivilegeTemplateVO curTVO = VipPrivilegeTemplateVODataCenter.GetTemplateVO(curVip);
        VipPrivilegeTemplateVO nextTVO = null ;
        int wihle = 1;
        while (true)
        {
            nextTVO = VipPrivilegeTemplateVODataCenter.GetTemplateVO(curVip + wihle);
            if (nextTVO == null)
            {
                break;
            }
            if (nextTVO.mammon > curTVO.mammon)
            {
                break;
            }
            wihle++;
        }
       
        return nextTVO;
       
    }
}
