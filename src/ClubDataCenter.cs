using UnityEngine;
using System.Collections.Generic;

public class ClubDataCenter : MonoBehaviour
{
    #region 常量

    //工会加入方式，1：任何人允许加入，2：需要申请，3、禁止任何人加入
    public const int ALLOW_ANYONE_ENTER = 1;
    public const int NEED_APPLY = 2;
    public const int FORBIDDEN_ANYONE_ENTER = 3;

    //公会每页总数
    public const short ITEM_COUNT_IN_ONE_PAGE = 10;

    //每页在没有关闭创建和申请窗口的情况下，页面过N秒后刷新一次
    public const float PAGE_REFRESH_SECOND = 5f;

    /// <summary>
    /// Title values compared by SortRank, which puts lower numbers first.
    /// </summary>
    public const short JOB_ZHANGMEN = 1;
	public const short JOB_FUZHANGLAO = 2;
	public const short JOB_ZHANGLAO = 3;
	public const short JOB_HUFA = 4;
	public const short JOB_JINGYING = 5;
	public const short JOB_DIZI = 6;
    #endregion

    #region 公会数据
    /// <summary>
    /// CLUB_PAGE_CHANGE_RECEIVED
    /// </summary>
    public static DynamicDataCenter.DataReceiveDelegate clubListReceivedCallBack;

    /// <summary>
    /// 公会列表信息
    /// </summary>
    public static List<ClubInfoBean> showClubInfoLst = new List<ClubInfoBean>();

    /// <summary>
    /// page,lastRequestTime
    /// </summary>
    public static Dictionary<int, float> pageLastRequestTime = new Dictionary<int, float>();
    #endregion

    /// <summary>
    /// 我的公会信息
    /// </summary>
    public static MyClubInfoBean clubInfo;

    /// <summary>
    /// 私人 工会信息
    /// </summary>
    public static MyInfoBean myInfo;

    /// <summary>
    /// 个人 职业模板数据
    /// </summary>
    public static JobTemplateVO myJobTempData;

    /// <summary>
    /// 工会通告信息
    /// </summary>
    public static NoticeInfoBean noticeInfo;

    /// <summary>
    /// 是否显示公告
    /// </summary>
    public static bool showAnnouncement = false;

    /// <summary>
    /// 工会日志信息
    /// </summary>
    public static List<LogInfoBean> logInfo = new List<LogInfoBean>();

    #region 我的公会 成员信息

    /// <summary>
    /// 我的公会 成员信息列表
    /// </summary>
    public static List<ClubMemberInfoBean> myClubMemberList = new List<ClubMemberInfoBean>();

    /// <summary>
    /// 上次请求我的工会成员列表的时间
    /// </summary>
    public static float myClubMemberLstRequestTime = 0f;

    /// <summary>
    /// 请求工会成员列表后暂存到此，用于回调判断处理
    /// </summary>
    public static DynamicDataCenter.DataReceiveDelegate clubMemberReceivedCallBack;

    /// <summary>
    /// 被选中的展示详情的成员ID
    /// </summary>
    public static ClubMemberInfoBean curSelectedShowDetailMember;

    #endregion

    #region 申请公会 成员信息

    /// <summary>
    /// 申请公会 成员信息列表
    /// </summary>
    public static List<ApplyMemberInfoBean> applyClubMemberList = new List<ApplyMemberInfoBean>();

    /// <summary>
    /// 上次请求申请公会成员列表的时间
    /// </summary>
    public static float applyClubMemberLstRequestTime = 0f;

    /// <summary>
    /// 请求申请公会成员列表后暂存到此，用于回调判断处理
    /// </summary>
    public static DynamicDataCenter.DataReceiveDelegate applyClubMemberReceivedCallBack;

    /// <summary>
    /// 被选中的展示详情的成员ID
    /// </summary>
    public static ClubMemberInfoBean curSelectedApplyMember;

    #endregion

    #region 我的工会-成员信息

    /// <summary>
    /// 外部的 请求 工会成员列表
    /// </summary>
    /// <param name="isImmediately"></param>
    public static void RequestClubMemberLstInfo(bool isImmediately = false)
    {
        // The stored time is the earliest moment a new request is allowed, not the time of the
        // last request. Example: a reply at 100s sets it to 105s, so a call at 103s replays the
        // cache and a call at 106s asks the server again; 0 means nothing has been fetched yet.
        if (isImmediately || myClubMemberLstRequestTime == 0 || myClubMemberLstRequestTime < Time.realtimeSinceStartup)
        {
            TDDebug.LogClub("请求公会成员列表");
            ClubCGMessage.CG_Get_Club_Member_Info(RoleDataCenter.roleInfoData.roleInfoBean.clubId);
        }
        else
        {
            if (clubMemberReceivedCallBack != null)
                clubMemberReceivedCallBack();
        }
    }

    /// <summary>
    /// Takes the caller's list itself rather than a copy and sorts it in place.
    /// </summary>
    public static void SetClubMemberList(List<ClubMemberInfoBean> clubMemberInfoLst)
    {
        myClubMemberList = clubMemberInfoLst;
        myClubMemberList.Sort(SortRank);
        myClubMemberLstRequestTime = Time.realtimeSinceStartup + PAGE_REFRESH_SECOND;
        if (clubMemberReceivedCallBack != null)
            clubMemberReceivedCallBack();
    }

    /// <summary>
    /// Orders members by ascending title, then by descending total contribution within the same
    /// title.
    /// </summary>
    static int SortRank(ClubMemberInfoBean beanA, ClubMemberInfoBean beanB)
    {
        if (beanA.title == beanB.title)
            return -1 * beanA.totalContribute.CompareTo(beanB.totalContribute);
        return beanA.title.CompareTo(beanB.title);
    }

    #endregion

    #region 贡献度
    public static int todayDonationCount = 0;
    #endregion

    #region 工会申请 成员列表
    /// <summary>
    /// 外部的 请求 工会申请成员列表
    /// </summary>
    /// <param name="isImmediately"></param>
    public static void RequestApplyClubMemberInfo(bool isImmediately = false)
    {
        // Same throttle as the member list, with its own timestamp and callback.
        if (isImmediately || applyClubMemberLstRequestTime == 0 || applyClubMemberLstRequestTime < Time.realtimeSinceStartup)
        {
            TDDebug.LogClub("请求申请公会成员列表");
            ClubCGMessage.CG_Get_Apply_Info(RoleDataCenter.roleInfoData.roleInfoBean.clubId);
        }
        else
        {
            if (applyClubMemberReceivedCallBack != null)
                applyClubMemberReceivedCallBack();
        }
    }

    /// <summary>
    /// 设置 申请公会成员列表
    /// </summary>
    /// <param name="clubMemberInfoLst"></param>
    public static void SetApplyClubMemberList(List<ApplyMemberInfoBean> clubMemberInfoLst)
    {
        // Stores the caller's list unsorted, keeping the server's order.
        applyClubMemberList = clubMemberInfoLst;
        applyClubMemberLstRequestTime = Time.realtimeSinceStartup + PAGE_REFRESH_SECOND;
        if (applyClubMemberReceivedCallBack != null)
            applyClubMemberReceivedCallBack();
    }
    #endregion

    #region 请求公会列表

    /// <summary>
    /// 外部请求获取page页公会列表
    /// </summary>
    /// <param name="page"></param>
    public static void RequestPageClubInfo(short page, bool isImmediately = false)
    {
        // Pages are numbered from 1, so page 0 is ignored with no request and no callback.
        if (page == 0)
        {
            return;
        }

        // Each page has its own next-allowed time, so an unseen page or an expired one goes to the
        // server and any other page is answered from the cache.
        if (isImmediately || !pageLastRequestTime.ContainsKey(page)
            || pageLastRequestTime[page] < Time.realtimeSinceStartup)
        {
            TDDebug.LogClub("请求页面：" + page);
            ClubCGMessage.CG_Get_Club_List(page, ITEM_COUNT_IN_ONE_PAGE);
        }
        else
        {
            ///如果还在设置的刷新时间间隔之内则返回已有缓存
            clubListReceivedCallBack(page);
        }
    }

    /// <summary>
    /// 工会列表数据处理逻辑的外部接口
    /// </summary>
    /// <param name="clubInfoLst"></param>
    public static void AddClubInfoBean(int page, List<ClubInfoBean> clubInfoLst)
    {
        // Page p fills list slots (p-1)*10 through (p-1)*10+9, with the page size hard-coded as
        // 10. For example, page 3 starts at index 20. If earlier pages are missing, the page is
        // appended at the end of the cached list.
        int startIndex = Mathf.Min((page - 1) * 10, showClubInfoLst.Count);
        // An empty page with nothing cached at or past its start changes nothing, and neither the
        // timestamp nor the callback is touched.
        if (clubInfoLst.Count == 0 && showClubInfoLst.Count <= startIndex)
        {
            return;
        }
        // A page with fewer than 10 clubs is treated as the last page, so everything from its
        // start onward is dropped. Example: 35 cached, page 3 with 4 clubs: startIndex 20, 15
        // removed, 4 inserted, 24 left.
        if (clubInfoLst.Count < 10)
        {
            showClubInfoLst.RemoveRange(startIndex, showClubInfoLst.Count - startIndex);
        }
        else if (showClubInfoLst.Count > startIndex + 10)
        {
            // A full page with more cached entries after it replaces exactly its own 10 slots.
            showClubInfoLst.RemoveRange(startIndex, 10);
        }
        else
        {
            showClubInfoLst.RemoveRange(startIndex, showClubInfoLst.Count - startIndex);
        }

        showClubInfoLst.InsertRange(startIndex, clubInfoLst);
        // The whole list is re-sorted by rank after the insert, so a club's index can drift from
        // its page slots if ranks overlap.
        showClubInfoLst.Sort(SortAddClubListRank);
        pageLastRequestTime[page] = Time.realtimeSinceStartup + PAGE_REFRESH_SECOND;
        clubListReceivedCallBack(page);
    }

    static int SortAddClubListRank(ClubInfoBean beanA, ClubInfoBean beanB)
    {
        return beanA.rank.CompareTo(beanB.rank);
    }

    /// <summary>
    /// 已申请过公会后 更新该公会的申请状态
    /// </summary>
    public static void UpdateClubInfoBeanState(int clubId)
    {
        // The page is worked out from the club's index. Example: index 23 gives page 3. If no club
        // matches, index ends at the list count.
        int index = 0;
        foreach (ClubInfoBean clubInfo in showClubInfoLst)
        {
            if (clubInfo.id == clubId)
            {
                clubInfo.isApply = 1;
                break;
            }
            index++;
        }
        clubListReceivedCallBack((index / 10) + 1);
    }
    #endregion

    #region 我的工会-基本信息
    /// <summary>
    /// Applies the three parts in order: guild info, the player's own entry, then the notice, each
    /// with its own broadcast.
    /// </summary>
    public static void SetClubPublicInfo(GC_Load_Club_Info_Msg msg)
    {
        showAnnouncement = msg.isAffiche == 1 ? true : false;
        UpdateClubPublicInfo(msg.clubInfo);
        UpdateClubPersonalInfo(msg.myInfo);
        UpdateClubNoticeInfo(msg.noticeInfo);
    }

    /// <summary>
    /// 外部接口，用于更新公会基本信息
    /// </summary>
    public static void UpdateClubPublicInfo(MyClubInfoBean msg)
    {
        clubInfo = msg;
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_PUBLIC_INFO, msg);
    }

    /// <summary>
    /// 外部接口，更新个人在工会的头街
    /// </summary>
    public static void UpdateClubPersonalInfo(MyInfoBean msg)
    {
        myInfo = msg;
        // The job template is looked up by the player's title, so myInfo must not be null here.
        myJobTempData = JobTemplateVODataCenter.GetTemplateVO(myInfo.title);
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_PERSONAL_INFO, msg);
    }

    public static void UpdateClubNoticeInfo(NoticeInfoBean msg)
    {
        noticeInfo = msg;
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_NOTICE_INFO, msg);
    }

    #endregion

    #region 我的工会-日志信息
    public static void UpdateClubLogInfo(List<LogInfoBean> msg)
    {
        logInfo = msg;
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_LOG_INFO, msg);
    }
    public static void UpdateClubLogSingleInfo(LogInfoBean msg)
    {
        // The cap comes from the guild constant template with ID 1. Example: max 50 with 50 logs
        // removes the oldest one before adding; with 53 logs it removes 4, so the list ends at
        // exactly 50.
        int max = ClubConstantTemplateVODataCenter.GetTemplateVO(1).logNumMax;
        if (logInfo.Count >= max)
        {
            logInfo.RemoveRange(0, logInfo.Count - (max - 1));
        }
        logInfo.Add(msg);
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_LOG_INFO, msg);
    }
    #endregion

    #region 忠诚贡献度
    public static void GetContributState(GC_Get_Contribute_State_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_CONTRIBUTION_STATE, msg);
    }
    public static void GetScoreReward(GC_Get_Score_Reward_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_SCORE_REWARD, msg);
    }
    public static void GetContribution(GC_Contribution_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_CONTRIBUTION, msg);
    }
    #endregion
    #region 工会排名
    public static void ClubShowRank(GC_Show_Club_Rank_Msg msg)
    {
        RankingDataCenter.clubRankingData = msg;
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_SHOW_RANK, msg);
    }
    #endregion

    public static bool IsClubFunctionOpened(ClubFunType functionID)
    {
        return IsClubFunctionOpened((int)functionID);
    }

    /// <summary>
    /// ID 12 is always closed and a player without a guild (clubId 0 or less) sees everything
    /// closed. An ID of 0 or less counts as open. Otherwise the function opens once the guild level
    /// reaches the template's openLv, taken from clubInfo when loaded and from the role's clubLv
    /// when not; a missing template counts as closed.
    /// </summary>
    public static bool IsClubFunctionOpened(int functionID)
    {
        if (functionID == 12)
            return false;

        if (RoleDataCenter.roleInfoData.roleInfoBean.clubId <= 0)
            return false;

        if (functionID <= 0)
        {
            return true;
        }
        ClubFunctionTemplateVO clubFun = ClubFunctionTemplateVODataCenter.GetTemplateVO(functionID);

        if (clubFun != null)
        {
            int lv = 0;
            if (ClubDataCenter.clubInfo != null)
            {
                lv = ClubDataCenter.clubInfo.lv;
            }
            else
            {
                lv = RoleDataCenter.roleInfoData.roleInfoBean.clubLv;
            }
            return lv >= clubFun.openLv;
        }
        else
        {
            return false;
        }
    }

    #region 捐赠
    /// <summary>
    /// The broadcast goes out before todayDonationCount is updated. Only the player's own request
    /// is checked: if it is still at status 0 and its donations have reached the fragment's
    /// positive Donation target, the fragment data message is sent.
    /// </summary>
    public static void GetDonationMainInfo(GC_Show_DonateData_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_DONATION_MAINDATA, msg);
        todayDonationCount = msg.donateNum;
        for (int i = 0; i < msg.requestList.Count; i++)
        {
            DonateRequestInfo request = msg.requestList[i];
            if (request.requestUid == RoleDataCenter.roleInfoData.roleInfoBean.roleKey)
            {
                if (request.status == 0)
                {
                    HeroFragmentTemplateVO templateVO = StaticDataCenter.GetHeroFragmentTemplate(request.chipId);
                    if (request.donate >= templateVO.Donation && templateVO.Donation > 0)
                    {
                        ClubCGMessage.CG_Show_GetChipData();
                    }
                }
                break;
            }
        }
    }
    public static void GetDonationDebrisInfo(GC_Show_ChipData_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_DONATION_DEBRISDATA, msg);
    }
    #endregion

    #region 移除数据 结构体置空
    /// <summary>
    /// Clears the cached collections instead of replacing them, and sets the timestamps back to 0,
    /// so the next Request* call always goes to the server.
    /// </summary>
    public static void RemoveAllData()
    {
        showClubInfoLst.Clear();
        pageLastRequestTime.Clear();
        clubListReceivedCallBack = null;

        clubInfo = null;
        myInfo = null;
        myJobTempData = null;
        noticeInfo = null;

        logInfo.Clear();

        myClubMemberList.Clear();
        myClubMemberLstRequestTime = 0f;
        clubMemberReceivedCallBack = null;
        curSelectedShowDetailMember = null;

        applyClubMemberList.Clear();
        applyClubMemberLstRequestTime = 0f;
        applyClubMemberReceivedCallBack = null;
        curSelectedApplyMember = null;

        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.CLUB_LIST);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.CLUB_PUBLIC_INFO);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.CLUB_PERSONAL_INFO);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.CLUB_NOTICE_INFO);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.CLUB_LOG_INFO);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.CLUB_CONTRIBUTION_STATE);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.CLUB_SCORE_REWARD);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.CLUB_SCORE_REWARD);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.CLUB_CONTRIBUTION);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.CLUB_RECEIVE_LIMIT_SHOP);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.CLUB_UPDATE_LIMIT_SHOP);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.CLUB_BUY_LIMIT_SHOP);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.CLUB_SHOW_RANK);

        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.CLUB_DONATION_MAINDATA);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.CLUB_DONATION_DEBRISDATA);
    }
    #endregion
}
