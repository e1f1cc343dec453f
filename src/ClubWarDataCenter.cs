/*
 * Caches club war state from the server: the main match info, both clubs' member lists, per-player
 * city fight info, the weekly contribution ranking and the star holders. The main message is
 * adjusted on arrival so the player's own club sits at index 0 of groupClubInfo. IsMyClubInMatch
 * and OnClubWarMemberListReceived compare against that slot. RequireMemberList asks for each
 * side's members, and the replies are routed into the own or enemy list by the same index-0 club
 * id. Each receiver notifies DynamicDataCenter so panels refresh. A debug mode fills the same
 * fields with generated data and blocks real main-data updates.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ClubWarDataCenter
{
    /// <summary>
    /// Highest star count per member; the debug data draws stars from 1 to 3.
    /// </summary>
    public const int MAX_STAR = 3;
    public const int MAX_MEMBER = 20;

    public static GC_Show_Club_Fight_Info_Msg clubWarData = null;
    public static List<ClubFightMemberInfo> myClubMemberList = new List<ClubFightMemberInfo>();
    public static List<ClubFightMemberInfo> enemyClubMemberList = new List<ClubFightMemberInfo>();
    public static List<GC_Club_Fight_City_Info_Msg> cityInfoList = new List<GC_Club_Fight_City_Info_Msg>();
    /// <summary>
    /// Local time when the main data arrived, stored as Windows file-time ticks from
    /// DateTime.ToFileTime.
    /// </summary>
    public static long cdReceivedTime;
    public static long lastAttackedPlayerKey = 0;
    //把上次攻击过的玩家的数据记忆下来，服务器的数据更新太慢了，不靠客户端暂时解决方案
    public static int lastAttackedPlayerStar = 0;
    public static bool isInPvpRecordShow;

    /// <summary>
    /// Builds a match without the server. Own club comes first and the enemy second, status and
    /// round come from ClubWarDebugTool, 10 killers get counts 9000-9009, and each side gets 15
    /// members with random stars 1-3.
    /// </summary>
    public static void CreateDebugData()
    {
        clubWarData = new GC_Show_Club_Fight_Info_Msg();
        ClubFightGroupClubInfo tempClubInfo = null;
        tempClubInfo = new ClubFightGroupClubInfo();
        tempClubInfo.clubId = ClubDataCenter.clubInfo != null ? ClubDataCenter.clubInfo.id : 0;
        tempClubInfo.clubName = "自己";
        tempClubInfo.lv = 3;
        tempClubInfo.fightNum = MAX_MEMBER;
        tempClubInfo.star = 40;
        clubWarData.groupClubInfo.Add(tempClubInfo);
        tempClubInfo = new ClubFightGroupClubInfo();
        tempClubInfo.clubName = "敌人";
        tempClubInfo.lv = 4;
        tempClubInfo.fightNum = 10;
        tempClubInfo.star = 30;
        clubWarData.groupClubInfo.Add(tempClubInfo);

        clubWarData.clubFightStatus = (byte)ClubWarDebugTool.mainDebugData.mainStatus;
        clubWarData.roundStatus = (byte)ClubWarDebugTool.mainDebugData.roundStatus;
        clubWarData.round = ClubWarDebugTool.mainDebugData.round;

        clubWarData.time = 3600000;

        //击杀玩家数据
        for (int i = 0; i < 10; i++)
        {
            KillHeroInfo killHeroInfo = new KillHeroInfo();
            killHeroInfo.killHeroCount = 9000 + i;
            killHeroInfo.name = "击杀者" + i;
            clubWarData.killHeroCount.Add(killHeroInfo);
        }

        //商会成员数据
        List<ClubFightMemberInfo> clubMemberInfoList = myClubMemberList;
        clubMemberInfoList.Clear();
        for (int i = 0; i < 15; i++)
        {
            ClubFightMemberInfo clubMemberInfo = new ClubFightMemberInfo();
            clubMemberInfo.Name = string.Format("自己人 {0}", i);
            clubMemberInfo.star = (byte)UnityEngine.Random.Range(1, 4);
            clubMemberInfoList.Add(clubMemberInfo);
        }
        clubMemberInfoList = enemyClubMemberList;
        clubMemberInfoList.Clear();
        for (int i = 0; i < 15; i++)
        {
            ClubFightMemberInfo clubMemberInfo = new ClubFightMemberInfo();
            clubMemberInfo.Name = string.Format("敌敌人 {0}", i);
            clubMemberInfo.star = (byte)UnityEngine.Random.Range(1, 4);
            clubMemberInfoList.Add(clubMemberInfo);
        }

        cdReceivedTime = DateTime.Now.ToFileTime();
    }

    public static void RemoveAllData()
    {
        clubWarData = null;
        clubWarRankInfo = null;
        clubWarFightMemberInfo = null;
        myFormation.Clear();
        myClubMemberList.Clear();
        enemyClubMemberList.Clear();
        cityInfoList.Clear();
        lastAttackedPlayerKey = 0;
        lastAttackedPlayerStar = 0;
    }

    public static List<ArenaEmbattleInfo> myFormation = new List<ArenaEmbattleInfo>();

    #region 俱乐部战主数据（服务端通知）

    public static void RequireMemberList()
    {
        if (clubWarData == null)
        {
            return;
        }

        // Each side that is present gets one member request. With a single group entry, only that
        // club is asked.
        if (clubWarData.groupClubInfo.Count > 0)
        {
            ClubfightCGMessage.CG_Club_Fight_Member_Info(0, clubWarData.groupClubInfo[0].clubId, true);
        }

        if (clubWarData.groupClubInfo.Count > 1)
        {
            ClubfightCGMessage.CG_Club_Fight_Member_Info(0, clubWarData.groupClubInfo[1].clubId, true);
        }
    }

    /// <summary>
    /// 主数据收到，一旦收到，就刷新。目前不区分时间戳
    /// 俱乐部战双方作为group存储，其中包括雇佣顶尖高手的玩家信息，以及各方星星信息，
    /// </summary>
    public static void OnClubWarDataRecevied(GC_Show_Club_Fight_Info_Msg msg)
    {
        // In debug mode, main data from the server is ignored so the generated data stays in
        // place.
        if (ClubWarDebugTool.isInDebugMode)
        {
            return;
        }
        clubWarData = msg;
        cdReceivedTime = DateTime.Now.ToFileTime();

        //调整为自己的商会在左边
        if (msg.groupClubInfo.Count > 1)
        {
            // Swaps the two groups when the player's club came second: [enemy, mine] becomes
            // [mine, enemy]. clubWarData refers to the same message object, so the swap shows
            // there too.
            if (msg.groupClubInfo[1].clubId == RoleDataCenter.roleInfoData.roleInfoBean.clubId)
            {
                ClubFightGroupClubInfo groupClubInfo = msg.groupClubInfo[0];
                msg.groupClubInfo[0] = msg.groupClubInfo[1];
                msg.groupClubInfo[1] = groupClubInfo;
            }
        }

        //修正一下：没参赛（轮空一回合）的商会服务端会误认为在第一回合，这里纠正一下为最终回合
        if (msg.clubId > 0)
        {
            msg.roundStatus = 3;
        }

        // Sorted by KillHeroSort, highest kill count first.
        msg.killHeroCount.Sort(KillHeroSort);
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_WAR_MAIN_DATA);
    }

    private static int KillHeroSort(KillHeroInfo info1, KillHeroInfo info2)
    {
        return info2.killHeroCount.CompareTo(info1.killHeroCount);
    }

    public static void OnClubWarMemberListReceived(GC_Club_Fight_Member_Info_Msg msg)
    {
        // An empty reply changes neither list but still notifies. The first member's clubId picks
        // the side: a match with index 0 goes to the own list, anything else to the enemy list.
        // clubWarData must already be set.
        if (msg.ClubMemberInfo.Count > 0)
        {
            if (msg.ClubMemberInfo[0].clubId == clubWarData.groupClubInfo[0].clubId)
            {
                // The message's list object is adopted, replacing the field reference rather than
                // refilling the old list.
                myClubMemberList = msg.ClubMemberInfo;
            }
            else
            {
                enemyClubMemberList = msg.ClubMemberInfo;
            }
        }

        DynamicDataCenter.ReceiveData(EmDataType.CLUB_WAR_MEMBER_LIST);
    }

    public static void OnCityInfoReceived(GC_Club_Fight_City_Info_Msg msg)
    {
        // Acts as an upsert keyed by uid: a known player's entry is replaced and a new one is
        // appended.
        bool newCityInfo = true;
        for (int i = 0; i < cityInfoList.Count; i++)
        {
            if (cityInfoList[i].uid == msg.uid)
            {
                cityInfoList[i] = msg;
                newCityInfo = false;
                break;
            }
        }
        if (newCityInfo)
        {
            cityInfoList.Add(msg);
        }
        // Sorting after the insert still affects the cached entry, because it is the same message
        // object.
        msg.fightInfo.Sort(ClubWarSituationPanel.SortByTime);
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_WAR_CITY_INFO);
    }

    public static GC_Club_Fight_City_Info_Msg GetCityInfo(long playerKey)
    {
        for (int i = 0; i < cityInfoList.Count; i++)
        {
            // Linear search by uid; returns null when the player has no city info yet.
            if (cityInfoList[i].uid == playerKey)
            {
                return cityInfoList[i];
            }
        }
        return null;
    }

    public static ClubFightMemberInfo GetMemberInfo(int index, bool findInMyClub)
    {
        List<ClubFightMemberInfo> playerList = findInMyClub ? myClubMemberList : enemyClubMemberList;
        // Out-of-range indices, including negative ones, return null instead of throwing.
        if (index < 0 || index >= playerList.Count)
        {
            return null;
        }
        return playerList[index];
    }

    #endregion 俱乐部战主数据（服务端通知）

    #region 俱乐部战贡献数据
    public static GC_Show_Week_Contribute_Rank_Msg clubWarRankInfo = null;
    #endregion 俱乐部战贡献数据

    #region 俱乐部战每个星的擂主数据
    public static GC_Club_Fight_Member_Star_Info_Msg clubWarFightMemberInfo = null;
    #endregion 俱乐部战每个星的擂主数据

    #region 俱乐部战 方法集

    public static void ReceiveClubWarRankData(GC_Show_Week_Contribute_Rank_Msg msg)
    {
        clubWarRankInfo = msg;
        DynamicDataCenter.ReceiveData(EmDataType.ClubWarRank);
    }

    public static void ReceiveClubStarMemberData(GC_Club_Fight_Member_Star_Info_Msg msg)
    {
        clubWarFightMemberInfo = msg;
        DynamicDataCenter.ReceiveData(EmDataType.ClubStarMembers, msg);
    }

    public static bool CheckMemberCountAndShowTips()
    {
        // True only when star-holder data exists and lists at least one member. Otherwise the
        // localized tip is shown and false is returned.
        if (clubWarFightMemberInfo != null && clubWarFightMemberInfo.clubMemberList.Count > 0)
        {
            return true;
        }
        UIPopTipsManager.PopText(StormLocalization.Get("ClubWar_RewardForNextStageTip"), true);
        return false;
    }

    public static void RequestClubWarMemberData()
    {
        ClubfightCGMessage.CG_Club_Fight_Member_Star_Info(ClubDataCenter.clubInfo.id);
    }

    #endregion 俱乐部战 方法集


    public static bool IsMyClubInMatch()
    {
        if (clubWarData == null)
        {
            return false;
        }
        if (clubWarData.groupClubInfo.Count == 0)
        {
            return false;
        }
        // Relies on index 0 being the player's club after the swap in OnClubWarDataRecevied.
        return clubWarData.groupClubInfo[0].clubId == RoleDataCenter.roleInfoData.roleInfoBean.clubId;
    }

    public static bool IsFighting()
    {
        if (clubWarData == null)
        {
            return false;
        }

        // Both conditions are needed: the war is open overall and the current round is in its
        // fighting phase.
        if (clubWarData.clubFightStatus == (int)ClubFightEnum.CLUBFIGHT_STATUS_OPEN
            && clubWarData.roundStatus == (int)ClubFightEnum.FIGHT_STATUS_FIGHTTING)
        {
            return true;
        }
        return false;
    }

    public static bool IsOpened()
    {
        if (clubWarData == null)
        {
            return false;
        }

        // Any status other than closed counts as opened, including values ClubFightEnum does not
        // name.
        if (clubWarData.clubFightStatus == (int)ClubFightEnum.CLUBFIGHT_STATUS_CLOSE)
        {
            return false;
        }
        return true;
    }
}
