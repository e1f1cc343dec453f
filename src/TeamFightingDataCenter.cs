using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Static store for the team fight (three players against one stage): the open stage of each
/// team type, the draw count, the current team and its heroes, the heroes the local player picks,
/// and the fight result with its draw cards. Filled by TeamServerGCHandler; every member is static
/// until RemoveAllData runs.
/// </summary>
public class TeamFightingDataCenter
{
    #region 属性
    // 开战需要的队伍人数
    public static int startMemberCount = 3;

    // 当前队伍ID, 0 为没有队伍
    public static long teamId = 0;

    // 禁止匹配的请求已发出, 等待回复
    public static bool isCanotBan = false;

    // 是否自己创建队伍
    public static bool isCreateRoom = false;

    // 从聊天快速加入的组队模板ID
    public static int quickJoinTeamVOId = 0;

    // 当前战斗ID
    public static int CurBattleId = 0;

    // 当前战斗的组队模板
    public static TeamFightingTemplateVO curTeamVO;

    // 已领取奖励次数
    public static int CurDrawCount = 0;

    // 正在选择的英雄位置
    public static int curChooseIndex = 0;

    // 自己选择的英雄
    public static List<HeroAttributeBean> chooseHeroDataList = new List<HeroAttributeBean>();

    // 组队红点
    public static List<RedPointInfo> teamRedPointList = new List<RedPointInfo>();

    // 每种组队类型当前可挑战的最大章节 (teamType -> 0 起的序号)
    private static Dictionary<int, int> openLevelDict = new Dictionary<int, int>();

    // 最后收到的队伍信息
    private static GC_Show_Team_Data_Msg showTeamMsg;

    private static GC_Fight_Result_Msg fightResultMsg = new GC_Fight_Result_Msg();
    #endregion

    /// <summary>
    /// The last fight result; an empty one (no draws) before any has arrived.
    /// </summary>
    public static GC_Fight_Result_Msg GetFightResultMsg
    {
        get { return fightResultMsg; }
    }

    #region 消息
    public static void ReceiveOpenLevelData(GC_Show_Open_Level_Msg msg)
    {
        CurDrawCount = msg.drawCount;
        openLevelDict.Clear();
        for (int i = 0; i < msg.levelList.Count; i++)
        {
            openLevelDict[msg.levelList[i].type] = msg.levelList[i].level;
        }
    }

    /// <summary>
    /// Keeps the team (its id and members' heroes) and hands it to the team panel.
    /// </summary>
    public static void ReceiveShowTeamData(GC_Show_Team_Data_Msg msg)
    {
        showTeamMsg = msg;
        teamId = msg.teamId;
        DynamicDataCenter.ReceiveData(EmDataType.TeamFightingShowTeamData, msg);
    }

    /// <summary>
    /// The team id is kept before the match panel hears of it, so the team panel it opens asks for
    /// that team.
    /// </summary>
    public static void ReceiveTeamMatchData(GC_Match_Team_Msg msg)
    {
        if (msg.teamId > 0)
        {
            teamId = msg.teamId;
        }
        DynamicDataCenter.ReceiveData(EmDataType.TeamFightingMatchLoading, msg);
    }

    /// <summary>
    /// A prepared (or newly created) team is asked for again so the team panel shows it.
    /// </summary>
    public static void ReceivePrepareTeam(GC_Prepare_Team_Msg msg)
    {
        teamId = msg.teamId;
        TeamServerCGMessage.CG_Show_Team_Data(true);
    }

    /// <summary>
    /// The server posts the invite to the chosen chat channel; the reply carries nothing to keep.
    /// </summary>
    public static void ReceiveInviteTeam()
    {
    }

    /// <summary>
    /// Joined from a chat invite: opens the team panel for that stage and asks for the team.
    /// </summary>
    public static void ReceiveQuickJoinTeam()
    {
        isCreateRoom = false;
        UIPanelManagerLocal.instance.OpenPanel("City/TeamFightingTeamPanel", quickJoinTeamVOId, isCreateRoom);
        TeamServerCGMessage.CG_Show_Team_Data(true);
    }

    public static void ReceiveFightResult(GC_Fight_Result_Msg msg)
    {
        fightResultMsg = msg;
    }

    /// <summary>
    /// The shared war-end flow opens no result panel for team fights, so it is opened here.
    /// </summary>
    public static void ReceiveWarEnd(GC_War_End_Msg msg)
    {
        UIPanelManagerLocal.instance.OpenPanel("Battle/FbJieSuanUIpanel", msg);
    }

    /// <summary>
    /// Keeps the lit team fight reward red points of the list.
    /// </summary>
    public static void ReceiveTeamRedPointInfo(List<RedPointInfo> redPointList)
    {
        teamRedPointList.Clear();
        if (redPointList == null)
        {
            return;
        }
        for (int i = 0; i < redPointList.Count; i++)
        {
            if (redPointList[i].type == (int)EmRedPointType.TeamFightingReward && redPointList[i].isLight > 0)
            {
                teamRedPointList.Add(redPointList[i]);
            }
        }
    }
    #endregion

    #region 数据
    /// <summary>
    /// The 0-based position of the newest open stage of the type; 0 (the first stage) when the
    /// server has sent none.
    /// </summary>
    public static int GetOpenNewLevelByType(int teamType)
    {
        int level;
        if (openLevelDict.TryGetValue(teamType, out level))
        {
            return level;
        }
        return 0;
    }

    /// <summary>
    /// The stages of one team type in battleOrder.
    /// </summary>
    public static List<TeamFightingTemplateVO> GetTeamCurLevelList(int teamType)
    {
        List<TeamFightingTemplateVO> list = new List<TeamFightingTemplateVO>();
        if (TeamFightingTemplateVODataCenter.instance == null)
        {
            return list;
        }
        foreach (TeamFightingTemplateVO vo in TeamFightingTemplateVODataCenter.instance.array)
        {
            if (vo.teamType == teamType)
            {
                list.Add(vo);
            }
        }
        list.Sort((a, b) => a.battleOrder.CompareTo(b.battleOrder));
        return list;
    }

    /// <summary>
    /// One entry per team type (its first stage), in teamType order.
    /// </summary>
    public static List<TeamFightingTemplateVO> GetTeamMainList()
    {
        Dictionary<int, TeamFightingTemplateVO> firstDict = new Dictionary<int, TeamFightingTemplateVO>();
        if (TeamFightingTemplateVODataCenter.instance != null)
        {
            foreach (TeamFightingTemplateVO vo in TeamFightingTemplateVODataCenter.instance.array)
            {
                TeamFightingTemplateVO first;
                if (!firstDict.TryGetValue(vo.teamType, out first) || vo.battleOrder < first.battleOrder)
                {
                    firstDict[vo.teamType] = vo;
                }
            }
        }
        List<TeamFightingTemplateVO> list = new List<TeamFightingTemplateVO>(firstDict.Values);
        list.Sort((a, b) => a.teamType.CompareTo(b.teamType));
        return list;
    }

    /// <summary>
    /// The position in GetTeamMainList of the first team type open today (openWeek uses 1 to 7,
    /// 7 for Sunday); 0 when none is.
    /// </summary>
    public static int GetTeamMainListOpenIndex()
    {
        List<TeamFightingTemplateVO> list = GetTeamMainList();
        int curWeek = (int)SystemDataCenter.GetServerDateTime().DayOfWeek;
        for (int i = 0; i < list.Count; i++)
        {
            string[] weekArray = list[i].openWeek.Split(',');
            for (int j = 0; j < weekArray.Length; j++)
            {
                int weekNum = 0;
                int.TryParse(weekArray[j], out weekNum);
                if (weekNum == 7) weekNum = 0;
                if (weekNum == curWeek)
                {
                    return i;
                }
            }
        }
        return 0;
    }

    /// <summary>
    /// Every hero of every member of the current team.
    /// </summary>
    public static List<HeroAttributeBean> GetTeamHeroList()
    {
        List<HeroAttributeBean> list = new List<HeroAttributeBean>();
        if (showTeamMsg != null)
        {
            for (int i = 0; i < showTeamMsg.memberList.Count; i++)
            {
                list.AddRange(showTeamMsg.memberList[i].heroList);
            }
        }
        return list;
    }

    /// <summary>
    /// The hero of the current team with this key, or null.
    /// </summary>
    public static HeroAttributeBean GetHeroServerDataByKey(long key)
    {
        List<HeroAttributeBean> list = GetTeamHeroList();
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].key == key)
            {
                return list[i];
            }
        }
        return null;
    }
    #endregion

    public static void RemoveAllData()
    {
        teamId = 0;
        isCanotBan = false;
        isCreateRoom = false;
        quickJoinTeamVOId = 0;
        CurBattleId = 0;
        curTeamVO = null;
        CurDrawCount = 0;
        curChooseIndex = 0;
        chooseHeroDataList.Clear();
        teamRedPointList.Clear();
        openLevelDict.Clear();
        showTeamMsg = null;
        fightResultMsg = new GC_Fight_Result_Msg();
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.TeamFightingShowTeamData);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.TeamFightingMatchLoading);
    }
}
