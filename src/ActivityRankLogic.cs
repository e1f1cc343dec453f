/*
 * Holds two static rank lists; each stays null until its receive method runs, and every call
 * replaces it with a new, empty list.
 */
using UnityEngine;
using System.Collections.Generic;

public class ActivityRankLogic
{
    public static List<int> levelRank;
    public static List<int> powerRank;

    /// <summary>
    /// 收到关卡排名消息
    /// </summary>
    public static void ReceivedLevelRank()
    {
        levelRank = new List<int> ();
    }

    /// <summary>
    /// Like ReceivedLevelRank, this drops any earlier list, so code still holding the old reference
    /// keeps the old contents.
    /// </summary>
    public static void ReceivedPowerRank()
    {
        powerRank = new List<int>();
    }
}
