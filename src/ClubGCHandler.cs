/*
 * Receives club-related server replies as static handlers and routes each one. Most hand their
 * payload to ClubDataCenter or another club data center, while others open or close panels by
 * resource path through UIPanelManagerLocal, show localized pop-up tips, or send a follow-up
 * request such as a fresh member or applicant list. A successful join, a newly created club and a
 * non-zero club id each lead to ClubCGMessage.CG_Enter_Club, and the enter reply switches to the
 * club scene. Quitting or dissolving clears the shared club data centers before returning to the
 * city scene. Several handlers have empty bodies, so those replies have no client-side effect.
 */
using UnityEngine;

public class ClubGCHandler
{
    /// <summary>
    /// 进入门派界面
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Enter_Club(GC_Enter_Club_Msg msg)
    {
        // 请求门派战信息
        if (ClubDataCenter.IsClubFunctionOpened((int)ClubFunctionOpenType.Club_Fight))
        {
            // The club-fight info request is sent before the scene switch, and only when the fight
            // function is open for this club; the casts turn the enum values into the ints these
            // calls take.
            ClubfightCGMessage.CG_Show_Club_Fight_Info((int)ClubWarInfoType.WarInfomation, true);
        }

        // 转到门派界面
        Main.StartClubScene();
    }

    /// <summary>
    /// 门派信息 - 初始化或重启时
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Load_Club_Info(GC_Load_Club_Info_Msg msg)
    {
        // The full club info message replaces the public data here, while GC_Update_Club_Info
        // passes only msg.clubInfo for later changes.
        ClubDataCenter.SetClubPublicInfo(msg);
    }

    /// <summary>
    /// 门派日志列表
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Load_Club_Log_Info(GC_Load_Club_Log_Info_Msg msg)
    {
        // The whole log list is handed over at once; GC_Update_Club_Log_Info adds a single entry
        // instead.
        ClubDataCenter.UpdateClubLogInfo(msg.logInfoList);
    }

    /// <summary>
    /// 更新门派信息
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Update_Club_Info(GC_Update_Club_Info_Msg msg)
    {
        ClubDataCenter.UpdateClubPublicInfo(msg.clubInfo);
    }

    /// <summary>
    /// 更新个人信息
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Update_My_Club_Info(GC_Update_My_Club_Info_Msg msg)
    {
        ClubDataCenter.UpdateClubPersonalInfo(msg.myInfo);
    }

    /// <summary>
    /// 更新门派通知
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Update_Club_Notice_Info(GC_Update_Club_Notice_Info_Msg msg)
    {
        ClubDataCenter.UpdateClubNoticeInfo(msg.noticeInfo);
    }

    /// <summary>
    /// 更新门派日志
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Update_Club_Log_Info(GC_Update_Club_Log_Info_Msg msg)
    {
        ClubDataCenter.UpdateClubLogSingleInfo(msg.logInfo);
    }

    /// <summary>
    /// 离开门派
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Out_Club(GC_Out_Club_Msg msg)
    {

    }

    /// <summary>
    /// 门派信息列表
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Club_List_Info(GC_Club_List_Info_Msg msg)
    {
        // The club list arrives in batches, and each batch's page number is passed along with its
        // clubs.
        ClubDataCenter.AddClubInfoBean(msg.page,msg.clubList);
    }

    /// <summary>
    /// 请求查看门派信息
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Show_Club_Info(GC_Show_Club_Info_Msg msg)
    {
        // The detail panel gets the whole reply as its open argument rather than reading it from a
        // data center.
        UIPanelManagerLocal.instance.OpenPanel("Club/ClubDetailInfoPanel", msg);
    }

    /// <summary>
    /// 加入或者申请加入返回
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Join_Club(GC_Join_Club_Msg msg)
    {
        TDDebug.LogClub("加入或申请加入门派返回 clubId = " + msg.clubId + " state = " + msg.state);
        // Only two join results are acted on: JoinFailed_NeedAgree updates the stored state of
        // that club's list entry, and JoinOK offers to enter; any other state is only logged.
        if (msg.state == (int)ReqClubJoinResult.JoinFailed_NeedAgree)
        {
            ClubDataCenter.UpdateClubInfoBeanState(msg.clubId);
        }
        else if (msg.state == (int)ReqClubJoinResult.JoinOK)
        {
            // The enter request is sent only when the player confirms the notice, using the club
            // id captured from this reply.
            MUtils.ShowNoticeWithoutCancel(StormLocalization.Get("Club_Apply_OK_PleaseEnter"), () => { ClubCGMessage.CG_Enter_Club(msg.clubId, true); });
        }
    }

    /// <summary>
    /// 门派改名刷新
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_ReFresh_Club_Name(GC_ReFresh_Club_Name_Msg msg)
    {
        // There are three paths: a create panel that exists and is visible is refreshed in place,
        // while a hidden panel or no panel at all leads to opening it with the new name and flag.
        if (ClubCreateUIPanel.Instance != null)// 当前处于开启状态
        {
            if (MUtils.IsActive(ClubCreateUIPanel.Instance.transform) == true)// 当前UI处于显示过
            {
                ClubCreateUIPanel.Instance.RefreshName(msg.clubName, msg.clubFlag);
            }
            else
            {
                UIPanelManagerLocal.instance.OpenPanel("City/ClubCreateUIPanel", msg.clubName, msg.clubFlag);
            }
        }
        else
        {
            UIPanelManagerLocal.instance.OpenPanel("City/ClubCreateUIPanel", msg.clubName, msg.clubFlag);
        }
    }

    /// <summary>
    /// 创建门派成功
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Create_Club(GC_Create_Club_Msg msg)
    {
        // Like a successful join, the enter request waits for the player to confirm the notice.
        MUtils.ShowNoticeWithoutCancel(StormLocalization.Get("Club_Create_OK_PleaseEnter"), () => { ClubCGMessage.CG_Enter_Club(msg.clubId, true); });
    }

    /// <summary>
    /// 搜索门派返回
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Search_Club(GC_Search_Club_Msg msg)
    {
        // The search result opens the add panel with the whole reply as its argument.
        UIPanelManagerLocal.instance.OpenPanel("City/ClubAddUIPanel", msg);
    }

    /// <summary>
    /// 门派成员列表
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Get_Club_Member_Info(GC_Get_Club_Member_Info_Msg msg)
    {
        ClubDataCenter.SetClubMemberList(msg.clubMemberList);
    }

    /// <summary>
    /// 申请门派列表
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Get_Apply_Info(GC_Get_Apply_Info_Msg msg)
    {
        ClubDataCenter.SetApplyClubMemberList(msg.applyMemberList);
    }

    /// <summary>
    /// 改门派名回复
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Modify_Club_Name(GC_Modify_Club_Name_Msg msg)
    {
        // The success callback runs only if the name panel instance exists; otherwise the reply
        // has no effect.
        if (ClubNamePanel.instance != null)
        {
            ClubNamePanel.instance.OnNameSucceed();
        }
    }

    /// <summary>
    /// 改公告返回
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Modify_Club_Notice(GC_Modify_Club_Notice_Msg msg)
    {
        // The notice, declaration and join-mode replies all reuse the same ClubRename_Success text
        // key.
        UIPopTipsManager.PopText(StormLocalization.Get("ClubRename_Success"), true);
    }

    /// <summary>
    /// 改宣言
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Modify_Club_Affiche(GC_Modify_Club_Affiche_Msg msg)
    {
        UIPopTipsManager.PopText(StormLocalization.Get("ClubRename_Success"), true);
    }

    /// <summary>
    /// 改方式返回
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Modify_Club_Apply(GC_Modify_Club_Apply_Msg msg)
    {
        UIPopTipsManager.PopText(StormLocalization.Get("ClubRename_Success"), true);
        // The join setting panel is closed after the tip is shown.
        UIPanelManagerLocal.instance.ClosePanel("Club/ClubJoinSettingPanel", false);
    }

    /// <summary>
    /// 请求获得兑换领取门派城池信息返回 
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Get_Contribute_State(GC_Get_Contribute_State_Msg msg)
    {
        // The contribution state is stored first. The panel is then opened and handed the message
        // only when it is missing or inactive, so an already active panel is not passed the
        // message here.
        ClubDataCenter.GetContributState(msg);
        UIClubContributionPanel clubContr = UIPanelManagerLocal.instance.TryGetPanel("Club/Clubcontribution") as UIClubContributionPanel;
        if (clubContr == null || clubContr.isUIActive == false)
        {
            UIClubContributionPanel contributionPanel = UIPanelManagerLocal.instance.OpenPanel("Club/Clubcontribution") as UIClubContributionPanel;
            contributionPanel.ReciveClubContributionState(msg);
        }
    }

    /// <summary>
    /// 领取成就奖励返回
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Get_Score_Reward(GC_Get_Score_Reward_Msg msg)
    {
        ClubDataCenter.GetScoreReward(msg);
    }

    /// <summary>
    /// 领取兑换奖励返回
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Contribution(GC_Contribution_Msg msg)
    {
        ClubDataCenter.GetContribution(msg);
    }

    /// <summary>
    /// 离开门派
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Quit_Club(GC_Quit_Club_Msg msg)
    {
        // Clears the club, red-packet, battle and dice data centers before the scene change, so
        // the city scene starts without the old club's data.
        ClubDataCenter.RemoveAllData();
        ClubRedPacketDataCenter.RemoveAllData();
        ClubBattleDataCenter.RemoveAllData();     
        ClubShakeDiceDataCenter.RemoveAllData();
        Main.StartCityScene();
    }

    /// <summary>
    /// 开除
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Evict_Club(GC_Evict_Club_Msg msg)
    {
        // Evicting a member re-requests the member list and closes the member hero panel, with no
        // tip shown.
        ClubDataCenter.RequestClubMemberLstInfo(true);
        UIPanelManagerLocal.instance.ClosePanel("Club/ClubRoleOwnHeroPanel", false);
    }

    /// <summary>
    /// 退位
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Abdicate_Club(GC_Abdicate_Club_Msg msg)
    {
        // Abdicating shows a tip, refreshes the member list and closes the member hero panel, in
        // that order.
        UIPopTipsManager.PopText(StormLocalization.Get("ClubAbdicate_Success"), true);
        ClubDataCenter.RequestClubMemberLstInfo(true);
        UIPanelManagerLocal.instance.ClosePanel("Club/ClubRoleOwnHeroPanel", false);
    }

    /// <summary>
    /// 转让
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Replace_Lead(GC_Replace_Lead_Msg msg)
    {
        // Transferring leadership refreshes the member list but leaves panels as they are.
        UIPopTipsManager.PopText(StormLocalization.Get("ClubReplaceLeader_Success"), true);
        ClubDataCenter.RequestClubMemberLstInfo(true);
    }

    /// <summary>
    /// 同意加入门派
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Accept_Apply(GC_Accept_Apply_Msg msg)
    {
        // On success the member list is refreshed. Any other state shows the tip that the
        // applicant is in another club. The applicant list is then re-requested in both cases.
        if (msg.applyState == (int)ReqClubMemberState.ReqClubMemberOk)
        {
            ClubDataCenter.RequestClubMemberLstInfo(true);
        }
        else
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Club_Apply_Role_InOtherClub"), true);
        }
        ClubDataCenter.RequestApplyClubMemberInfo(true);
    }

    /// <summary>
    /// 拒绝加入门派
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Reject_Apply(GC_Reject_Apply_Msg msg)
    {
        ClubDataCenter.RequestApplyClubMemberInfo(true);
    }

    /// <summary>
    /// 门派排名
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Show_Club_Rank(GC_Show_Club_Rank_Msg msg)
    {
        // The whole rank reply is passed to ClubDataCenter.ClubShowRank.
        ClubDataCenter.ClubShowRank(msg);
    }

    /// <summary>
    /// 用户是否已有门派 - 0:没有 1:有 CG_Request_YesNoClub 协议返回
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Get_Club_Id(GC_Get_Club_Id_Msg msg)
    {
        // A club id of zero opens the club add panel, and any non-zero id is used directly as the
        // club to enter.
        if (msg.clubId == 0)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/ClubAddUIPanel");
        }
        else
        {
            ClubCGMessage.CG_Enter_Club(msg.clubId, true);
        }
    }

    /// <summary>
    /// 设置副掌门返回
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Appoint_ViceLead(GC_Appoint_ViceLead_Msg msg)
    {
        // The member panel is closed first, then the tip is shown, then the member list is
        // re-requested so the new role appears.
        UIPanelManagerLocal.instance.ClosePanel("Club/ClubRoleOwnHeroPanel", false);
        UIPopTipsManager.PopText(StormLocalization.Get("Club_Set_SecondLeader_ok"), true);
        ClubDataCenter.RequestClubMemberLstInfo(true);
    }

    /// <summary>
    /// 取消副掌门返回
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Cancle_ViceLead(GC_Cancle_ViceLead_Msg msg)
    {
        UIPanelManagerLocal.instance.ClosePanel("Club/ClubRoleOwnHeroPanel", false);
        UIPopTipsManager.PopText(StormLocalization.Get("Club_Remove_SecondLeader_ok"), true);
        ClubDataCenter.RequestClubMemberLstInfo(true);
    }

    /// <summary>
    /// 解散门派回复
    /// </summary>
    /// <param name="reader"></param>
    public static void GC_Dissolve_Club(GC_Dissolve_Club_Msg reader)
    {
        // This tip passes an explicit colour string, which the other tips in this class do not.
        UIPopTipsManager.PopText(StormLocalization.Get("Club_Dissolve_ok"), true, "ffffff");

        // Clears the club, red-packet and battle data centers; GC_Quit_Club also clears
        // ClubShakeDiceDataCenter.
        ClubDataCenter.RemoveAllData();
        ClubRedPacketDataCenter.RemoveAllData();
        ClubBattleDataCenter.RemoveAllData();

        Main.StartCityScene();
    }

    /// <summary>
    /// 捐献界面协议
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Show_DonateData(GC_Show_DonateData_Msg msg)
    {
        // Donation info is stored first. The thanks panel opens only when uidList has at least one
        // entry, and it receives both the uid and name lists.
        ClubDataCenter.GetDonationMainInfo(msg);
        if (msg.uidList.Count > 0)
            UIPanelManagerLocal.instance.OpenPanel("Club/ClubDonationThanksPanel", msg.uidList,msg.nameList);
           
    }
    /// <summary>
    /// 点击索取碎片按钮返回
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Show_ChipData(GC_Show_ChipData_Msg msg)
    {
        // Fragment request data goes to ClubDataCenter, and no panel is opened here.
        ClubDataCenter.GetDonationDebrisInfo(msg);
    }
    /// <summary>
    /// 请求捐献
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Request_Donate(GC_Request_Donate_Msg msg)
    {
       

    }
    /// <summary>
    /// 捐献回复
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Answer_Donate(GC_Answer_Donate_Msg msg)
    {
        // A chipId of 0 skips the reward display. Otherwise the fragment template is looked up,
        // and if one is found its item type, id and count fill a fresh reward list.
        if (msg.chipId != 0)
        {
            HeroFragmentTemplateVO vo = HeroFragmentTemplateVODataCenter.GetTemplateVO(msg.chipId, true);           
            if (vo != null)
            {
                // Clearing before AddItem keeps earlier entries out of the shared reward list.
                CommonRewardPanel.Clear();
                CommonRewardPanel.AddItem(vo.ItemType, vo.itmeID, vo.number);
                CommonRewardPanel.ShowList();
            }
        }
    }
    /// <summary>
    /// 被索取碎片信息返回
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Show_GetChipData(GC_Show_GetChipData_Msg msg)
    {
        // The received-fragment panel opens only when nameList is non-empty, so an empty list
        // shows nothing.
        if (msg.nameList.Count>0)
            UIPanelManagerLocal.instance.OpenPanel("Club/ClubDonationReceivedDebrisPanel", msg);
    }
    /// <summary>
    /// 接收或拒绝入会有回复
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Acknowledge(GC_Acknowledge_Msg msg)
    {

    }

    /// <summary>
    /// 应答关闭回复
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Close_Acknowledge(GC_Close_Acknowledge_Msg msg)
    {

    }

     //其它玩家看门派信息界面的门派周贡献排行协议
    public static void GC_Show_Week_Contribute_Rank(GC_Show_Week_Contribute_Rank_Msg msg)
    {
        // The weekly contribution rank for another club's info view goes to ClubWarDataCenter, not
        // ClubDataCenter.
        ClubWarDataCenter.ReceiveClubWarRankData(msg);
    }
    /// <summary>
    /// 展示门派职位责任状状态数据
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Show_Job_Award(GC_Show_Job_Award_Msg msg)
    {
        // The job award status reply goes to ClubJobAwardDataCenter.
        ClubJobAwardDataCenter.ReceiveClubShowJobAward(msg);
    }
    /// <summary>
    /// 领取门派责任状奖励返回
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Get_Job_Award(GC_Get_Job_Award_Msg msg)
    {
        // Claim results for job awards also go to ClubJobAwardDataCenter.
        ClubJobAwardDataCenter.ReceiveClubGetJobAward(msg);
    }
}
