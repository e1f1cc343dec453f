/*
 * Keeps the latest current-boss and previous-boss messages from the server and forwards each
 * non-null one to DynamicDataCenter listeners. The current-boss receive time is recorded for
 * cooldown counting. RemoveAllData resets the state and unregisters both data types.
 */
using System.Text;
using UnityEngine;

public class WorldBossDataCenter
{
    public static GC_Get_BossList_Msg preWorldBossInfo = null;
    public static GC_Get_CrrBoss_Msg curWorldBossInfo = null;
    public static float lastUpdateBossCDTime = 0f;
    /// <summary>
    /// Returns false only when the saved preference equals the server date in yyyyMMdd form, so the
    /// notice shows again once that date changes.
    /// </summary>
    public static bool noticBuyFightCost 
    { 
        get
        {
            string str = PlayerPrefs.GetString("worldbossBuyFightNoticPrefs");
            if (str == string.Empty || str != SystemDataCenter.GetServerDateTime().ToString("yyyyMMdd"))
            {
                return true;
            }
            return false;
        }
    }

    public static void ReceiveBossFightInfoFromServer(GC_Get_CrrBoss_Msg info)
    {
        curWorldBossInfo = info;
        // A null message still clears the stored value, but it neither restamps the time nor
        // notifies listeners.
        if (curWorldBossInfo != null)
        {
            lastUpdateBossCDTime = UnityEngine.Time.realtimeSinceStartup;
            DynamicDataCenter.ReceiveData(EmDataType.WORLDBOSS_INFO, info);
        }
    }

    public static void ReceivePreBossFightInfoFromServer(GC_Get_BossList_Msg info)
    {
        preWorldBossInfo = info;
        if (preWorldBossInfo != null)
        {
            DynamicDataCenter.ReceiveData(EmDataType.WORLDBOSS_PRE_INFO, info);
        }
    }

    public static void RemoveAllData()
    {
        preWorldBossInfo = null;
        curWorldBossInfo = null;
        lastUpdateBossCDTime = 0f;
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.WORLDBOSS_INFO);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.WORLDBOSS_PRE_INFO);
    }
}
