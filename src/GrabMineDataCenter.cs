/*
 * Relays grab-mine requests and replies for the mine screens. The request methods send client
 * messages through MineCGMessage. Each reply handler forwards its message, wrapped in an object
 * array, as a DynamicDataCenter notification of a matching type. The page reply also stores the
 * page's addition value and the message itself in static fields. The static constructor loads the
 * localized area names and sets the starting page and area state.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 抢矿
/// </summary>
public class GrabMineDataCenter 
{    
    static GrabMineDataCenter()
    {
        List<string> mineTypeNames = new List<string>();
        // The name list holds the normal area at index 0 and the gold area at index 1, one less
        // than the MineAreaType values.
        mineTypeNames.Add(StormLocalization.Get("GrabMine_NormalAreaName"));
        mineTypeNames.Add(StormLocalization.Get("GrabMine_GoldAreaName"));
        MineAreaNameList = mineTypeNames;
        MineAddition = 0;
        CurrentMineMsg = null;
        IsGrabPvpSuccess = false;
        IsWatchGrabPvpReport = false;
        CurrentPageNum = 0;
        CurrentAreaNum = 0;
        IsAbleToNextPage = true;
    }

    /// <summary>
    /// These values are sent to the server as ints by GetOnePageMineDataFromServer.
    /// </summary>
    public enum MineAreaType
    { 
        NormalArea = 1, //普通矿区
        GoldArea = 2 //黄金矿区
    }
    public static List<string> MineAreaNameList;


    public static int MineAddition;
    public static GC_Tab_Data_Msg CurrentMineMsg;
    public static GC_Grab_Result_Msg pvpGrabMineResult = null;
    public static bool IsGrabPvpSuccess; //抢矿结果
    public static bool IsWatchGrabPvpReport; //查看战报
    public static int CurrentPageNum; //当前矿区的页数
    public static int CurrentAreaNum; //当前矿区的种类
    public static bool IsAbleToNextPage;

    //从服务器读取矿区的一页的数据
    public static void GetOnePageMineDataFromServer(int pageNum, MineAreaType mt)
    {
        // The page number and area type go out together as ints.
        MineCGMessage.CG_Tab_Data(pageNum, (int)mt);
    }

    //状态通知, 接收当前矿区一页的所有数据
    public static void GetCurrentMinePageData(GC_Tab_Data_Msg msg)
    {
        // The notification is raised before MineAddition and CurrentMineMsg are set, so anything
        // that reads those fields while it is handled sees the previous page's values.
        DynamicDataCenter.ReceiveData(EmDataType.GetOnePageMineData, new object[] { msg });  
        MineAddition = msg.addition;
        CurrentMineMsg = msg;
    }

    //从服务器读取单个矿的数据
    public static void GetSingleMineDataFromServer(int mineId)
    {
        MineCGMessage.CG_Mine_Data(mineId);
    }

    //状态通知
    public static void GetSingleMineData(GC_Mine_Data_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.GetOneMine_Data, new object[] { msg });
    }

    //踢走玩家成功
    public static void KickMinePlayerSuccess(GC_Mine_Kick_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.Mine_KickPlayer, new object[] { msg });
    }

    //占领矿区成功
    public static void OccupyMineSuccess(GC_Mine_Occupy_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.OccupyMineSuccess, new object[] { msg });   
    }

    //帮助矿区成功
    public static void HelpMineSuccess(GC_Mine_Help_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.HelpMineSuccess, new object[] { msg });
    }

    //放弃矿区成功
    public static void GiveupMineSuccess(GC_Mine_GiveUp_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.GiveUpMine, new object[] { msg });
    }

    //放弃协助矿区成功 
    public static void HelperGiveupMineSuccess(GC_Mine_Helper_GiveUp_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.HelperGiveUpMine, new object[] { msg });
    }
    
    //设置我的矿的采集时间成功
    public static void SetGrabMineTimeSuccess(GC_Mine_SetTime_Msg msg)
    {
        //更新显示剩余采集时间
        DynamicDataCenter.ReceiveData(EmDataType.GrabMineSettime, new object[] { msg });
    }

    //收到战报信息
    public static void ReceiveGrabMineMsg(GC_Mine_MyLog_Msg msg)
    {
        // Type 1 is the player's own log; any other type is treated as the area's log.
        if (msg.type.Equals(1)) //我的战报
        {
            DynamicDataCenter.ReceiveData(EmDataType.GrabMyMail, new object[] { msg });
        }
        else //矿区的战报
        {
            DynamicDataCenter.ReceiveData(EmDataType.GrabOtherMail, new object[] { msg });
        }
    }
}
