/*
 * Keeps the server-sent list of function on/off switches in a static list. ReceiveFunctionList
 * replaces the whole list, UpdateFunctionOffon overwrites one entry that has the same offOnId, and
 * CheckFunctionOffByGM looks an id up. An entry with id 9999 in a full list also sets
 * hideInReview.
 */
using System.Collections.Generic;

/// <summary>
/// 服务器开关管理
/// </summary>
public class FunctionOpenMgr
{
    public static List<OffOnBean> offOnDataList = new List<OffOnBean>();

    /// <summary>
    /// 当前状态是否是无网络状态（appstore审核使用）
    /// </summary>
    public static bool hideInReview = false;

    /// <summary>
    /// Scans for id 9999 before adopting the list. hideInReview is only set to true here, so a
    /// later list without 9999 leaves it true.
    /// </summary>
    public static void ReceiveFunctionList(GC_Offon_Msg msg)
    {
        for (int i = 0; i < msg.offOnDataList.Count; i++)
        {
            // 9999 关闭联网
            if (msg.offOnDataList[i].offOnId == 9999)
            {
                hideInReview = true;
                break;
            }
        }

        // The incoming list is stored by reference, not copied.
        offOnDataList = msg.offOnDataList;
    }

    /// <summary>
    /// 收到新的Offon更新
    /// </summary>
    /// <param name="msg"></param>
    public static void UpdateFunctionOffon(OffOnBean msg)
    {
        // An id not already in the list is ignored, so updates never add entries.
        for (int i = 0; i < offOnDataList.Count; i++)
        {
            if (offOnDataList[i].offOnId == msg.offOnId)
            {
                offOnDataList[i] = msg;
                break;
            }
        }
    }

    /// <summary>
    /// 检查功能是否关闭
    /// </summary>
    /// <param name="functionID"></param>
    /// <returns></returns>
    public static bool CheckFunctionOffByGM(int functionID)
    {
        for (int i = 0; i < offOnDataList.Count; i++)
        {
            if (offOnDataList[i].offOnId == functionID)
            {
                    // Only a flag of exactly 0 counts as off. An id that is absent returns false,
                    // so unknown functions are treated as on.
                    return offOnDataList[i].offOnFlag == 0;
            }
        }
        return false;
    }
}
