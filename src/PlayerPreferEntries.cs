/*
 * Builds PlayerPrefs keys scoped to the selected game server and the current role, and reads or
 * writes the values stored under them. Each key is a fixed prefix followed by serverID and
 * roleKey, with a level or chapter id appended where one applies. The same prefix therefore holds
 * separate values per server, role and id. Every member reads
 * LevelManagerLogin.curSlectedGameServer and RoleDataCenter.roleInfoData.roleInfoBean, so both
 * must be available before any call. Setters call PlayerPrefs.Save to write to disk at once.
 */
using UnityEngine;

/// <summary>
/// PlayerPrefer键值管理，使用此类，请使用这个类来构建key
/// 角色中的字段，请保证一个角色对应一个字段，相同字段在不同角色下不一致
/// </summary>
public class PlayerPreferEntries
{
    /// <summary>
    /// 用于判断是否允许进入帮派的字段
    /// </summary>
    public static string hasEnteredClub
    {
        // Returns only the key; callers read and write the value with PlayerPrefs themselves.
        get
        {
            return "HasEnteredClub" + LevelManagerLogin.curSlectedGameServer.serverID + RoleDataCenter.roleInfoData.roleInfoBean.roleKey;
        }
    }

    /// <summary>
    /// 用于判断是否战斗失败的字段
    /// </summary>
    public static string hasBattleFailed
    {
        get
        {
            return "HasBattleFailed" + LevelManagerLogin.curSlectedGameServer.serverID + RoleDataCenter.roleInfoData.roleInfoBean.roleKey;
        }
    }
    /// <summary>
    /// 用于判断战斗中是否是否升级英雄（可能会升级重置游戏）的字段
    /// </summary>
    public static string hasLevelUpHeroInBattle
    {
        get
        {
            return "HasLevelUpHeroInBattle" + LevelManagerLogin.curSlectedGameServer.serverID + RoleDataCenter.roleInfoData.roleInfoBean.roleKey;
        }

    }

    /// <summary>
    /// 检测是否已经播放完了扫荡动画
    /// </summary>
    /// <returns></returns>
    public static bool hasScanWave(int levelId)
    {
        // The level id is appended after the role key, so each level has its own key.
        string key = "ScanWave" + LevelManagerLogin.curSlectedGameServer.serverID + RoleDataCenter.roleInfoData.roleInfoBean.roleKey;
        key += levelId;
        // An unset key reads as 0, so levels never marked return false.
        return 1 == PlayerPrefs.GetInt(key);
    }

    public static void setScanWave(int levelId, bool scaned)
    {
        string key = "ScanWave" + LevelManagerLogin.curSlectedGameServer.serverID + RoleDataCenter.roleInfoData.roleInfoBean.roleKey;
        key += levelId;
        // Passing false stores 0 rather than deleting the key, which reads the same as unset.
        PlayerPrefs.SetInt(key, scaned ? 1 : 0);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// 设置在线奖励剩余时间
    /// </summary>
    /// <param name="timeleft"></param>
    public static void setOnlineRewardTimeLeft(int timeleft)
    {
        string key = "OnlineReward" + LevelManagerLogin.curSlectedGameServer.serverID + RoleDataCenter.roleInfoData.roleInfoBean.roleKey;
        // Stores the argument multiplied by 1000, e.g. 90 becomes 90000. Arguments above about
        // 2,147,483 overflow int.
        PlayerPrefs.SetInt(key, timeleft * 1000);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// 读取在线奖励剩余时间
    /// </summary>
    /// <returns></returns>
    public static int getOnlineRewardTimeLeft()
    {
        string key = "OnlineReward" + LevelManagerLogin.curSlectedGameServer.serverID + RoleDataCenter.roleInfoData.roleInfoBean.roleKey;
        int defaulValue = -1;
        // Returns the stored number unchanged, without dividing by 1000, or -1 when nothing was
        // saved for this server and role.
        return PlayerPrefs.GetInt(key, defaulValue);
    }

    /// <summary>
    /// 获取已经拥有的头像（两个格式一样的json）
    /// </summary>
    /// <returns></returns>
    public static string getAlreadyHadHeadIcon()
    {
        string key = "AlreadyHadHeadIcon" + LevelManagerLogin.curSlectedGameServer.serverID + RoleDataCenter.roleInfoData.roleInfoBean.roleKey;
        string defaulValue = string.Empty;
        // An empty string means nothing has been saved yet.
        return PlayerPrefs.GetString(key, defaulValue);
    }

    /// <summary>
    /// 保存已经拥有的头像
    /// </summary>
    /// <param name="json"></param>
    public static void setAlreadyHadHeadIcon(string json)
    {
        string key = "AlreadyHadHeadIcon" + LevelManagerLogin.curSlectedGameServer.serverID + RoleDataCenter.roleInfoData.roleInfoBean.roleKey;
        PlayerPrefs.SetString(key, json);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// 获取是否已经完成本关卡
    /// </summary>
    /// <param name="levelID"></param>
    /// <returns></returns>
    public static bool getAlreadyPlayedLevel(int levelID)
    {
        string key = "AlreadyPlayedLevel" + LevelManagerLogin.curSlectedGameServer.serverID + RoleDataCenter.roleInfoData.roleInfoBean.roleKey + levelID;
        int defaulValue = 0;
        // Only a stored 1 counts as played; unset keys default to 0.
        return PlayerPrefs.GetInt(key,defaulValue) == 1;
    }

    /// <summary>
    /// 设置完成该关卡
    /// </summary>
    /// <param name="levelID"></param>
    public static void setAlreadyPlayedLevel(int levelID)
    {
        string key = "AlreadyPlayedLevel" + LevelManagerLogin.curSlectedGameServer.serverID + RoleDataCenter.roleInfoData.roleInfoBean.roleKey + levelID;
        // Always writes 1; this class only sets the flag and has no member that clears it.
        PlayerPrefs.SetInt(key, 1);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// 获取是否已经完成本章
    /// </summary>
    /// <param name="chapterID"></param>
    /// <returns></returns>
    public static bool getAlreadyPlayedChapter(int chapterID)
    {
        // Same layout as the level key, with the chapter id appended.
        string key = "AlreadyPlayedChapter" + LevelManagerLogin.curSlectedGameServer.serverID + RoleDataCenter.roleInfoData.roleInfoBean.roleKey + chapterID;
        int defaulValue = 0;
        return PlayerPrefs.GetInt(key, defaulValue) == 1;
    }


    /// <summary>
    /// 设置完成该章节
    /// </summary>
    /// <param name="chapterID"></param>
    public static void setAlreadyPlayedChapter(int chapterID)
    {
        string key = "AlreadyPlayedChapter" + LevelManagerLogin.curSlectedGameServer.serverID + RoleDataCenter.roleInfoData.roleInfoBean.roleKey + chapterID;
        PlayerPrefs.SetInt(key, 1);
        PlayerPrefs.Save();
    }
}
