/*
 * Main club war screen showing the two clubs of the current match, the stage and round status, a
 * countdown, and the buttons and groups suited to the current state. Opening requests the member
 * list outside debug mode, draws from the cached ClubWarDataCenter.clubWarData, and subscribes to
 * member-list and main-data updates. Each update redraws everything through SetData, and both
 * subscriptions are removed on close. Several button handlers treat groupClubInfo[0] as the
 * viewer's club and groupClubInfo[1] as the opponent.
 */
using UnityEngine;

/// <summary>
/// 公会战主界面
/// </summary>
public class ClubWarMainPanel : UIPanelCtrlBase
{
    [Tooltip("当前状态标签")]
    public UILabel               statusLabel;

    [Tooltip("倒计时标签")]
    public ClubWarCountdown       countdownCtrl;

    [Tooltip("我的公会名称")]
    public ClubNameCtrl           myClubNameCtrl;

    [Tooltip("敌人的公会")]
    public ClubNameCtrl           enemyClubNameCtrl;

    [Tooltip("我的公会空节点")]
    public GameObject             myClubEmptyMark;

    [Tooltip("敌人公会空节点")]
    public GameObject             enemyClubEmptyMark;

    [Tooltip("我的公会阵容按钮")]
    public GameObject             myFormationBtn;

    [Tooltip("参战公会阵容按钮")]
    public GameObject             clubFormationBtn;

    [Tooltip("领取奖励按钮")]
    public GameObject             distributionBtn;

    [Tooltip("积分兑换按钮")]
    public GameObject             shopBtn;

    [Tooltip("开始前")]
    public GameObject             preparingGroup;

    [Tooltip("战斗中")]
    public GameObject             fightingGroup;

    [Tooltip("结束后")]
    public GameObject             accountGroup;

    [Tooltip("本届公会")]
    public ClubNameCtrl           winnerNameCtrl;

    [Tooltip("胜利标志")]
    public GameObject             championMark;

    protected override void _OnOpen(params object[] obj)
    {
        if (!ClubWarDebugTool.isInDebugMode)
        {
            // Debug mode skips the member-list request.
            ClubWarDataCenter.RequireMemberList();
        }

        // Draws right away from cached data; later replies redraw through the callbacks registered
        // below.
        SetData();

        DynamicDataCenter.RequestData(EmDataType.CLUB_WAR_MEMBER_LIST, OnMemberListReceivedFromSvr);
        DynamicDataCenter.RequestData(EmDataType.CLUB_WAR_MAIN_DATA, OnClubWarDataReceivedFromSvr);
    }

    protected override void _OnClose()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_WAR_MEMBER_LIST, OnMemberListReceivedFromSvr);
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_WAR_MAIN_DATA, OnClubWarDataReceivedFromSvr);
    }

    public void SetData()
    {
        // Nothing is drawn until main war data has arrived.
        if (ClubWarDataCenter.clubWarData == null)
        {
            return;
        }

        GC_Show_Club_Fight_Info_Msg msg = ClubWarDataCenter.clubWarData;

        // 参战公会
        ClubFightGroupClubInfo myClubInfo = null;

        // Before the war opens, both club slots show their empty marks.
        if (msg.clubFightStatus == (int)EmClubWarStatus.Unopen)
        {
            myClubNameCtrl.gameObject.SetActive(false);
            myClubEmptyMark.SetActive(true);

            enemyClubNameCtrl.gameObject.SetActive(false);
            enemyClubEmptyMark.SetActive(true);
        } else
        {
            // Entry 0 fills the own-club slot and entry 1 the enemy slot, so a single entry leaves
            // the enemy slot empty. Entry 0 is shown as the viewer's club only when its clubId
            // matches the player's club.
            myClubNameCtrl.gameObject.SetActive(msg.groupClubInfo.Count > 0);
            myClubEmptyMark.SetActive(!myClubNameCtrl.gameObject.activeSelf);

            enemyClubNameCtrl.gameObject.SetActive(msg.groupClubInfo.Count > 1);
            enemyClubEmptyMark.SetActive(!enemyClubNameCtrl.gameObject.activeSelf);

            if (msg.groupClubInfo.Count > 0)
            {
                myClubInfo = msg.groupClubInfo[0];
                myClubNameCtrl.SetData(myClubInfo.clubName, myClubInfo.lv, myClubInfo.memberNum, myClubInfo.clubId == ClubDataCenter.clubInfo.id);
            }

            if (msg.groupClubInfo.Count > 1)
            {
                ClubFightGroupClubInfo enemyClubInfo = msg.groupClubInfo[1];
                enemyClubNameCtrl.SetData(enemyClubInfo.clubName, enemyClubInfo.lv, enemyClubInfo.memberNum, false);
            }
        }
        
        // 公会战状态
        bool isPreparing = msg.roundStatus == (int)EmClubWarRoundStatus.Preparing && msg.clubFightStatus == (int)EmClubWarStatus.Opened;
        bool isFighting = msg.roundStatus == (int)EmClubWarRoundStatus.Fighting && msg.clubFightStatus == (int)EmClubWarStatus.Opened;
        // Preparing and fighting require an opened war, while accounting also covers a finished
        // war whatever the round status is.
        bool isAccounting = msg.roundStatus == (int)EmClubWarRoundStatus.Accounting || msg.clubFightStatus == (int)EmClubWarStatus.Finished;

        // 公会战状态信息
        bool isClubInMatch = ClubWarDataCenter.IsMyClubInMatch();

        string stageText = string.Empty;

        // A finished war uses the Stage4 key; otherwise the key is built from the round number, so
        // round 2 gives "ClubWar_Stage2".
        if (msg.clubFightStatus == (int)EmClubWarStatus.Finished)
        {
            // 本届已经结束
            stageText = StormLocalization.Get("ClubWar_Stage4");
        } else
        {
            // 显示第几届
            stageText = StormLocalization.Get("ClubWar_Stage" + msg.round.ToString());
        }

        string roundStatusText = string.Empty;

        // If none of the three states applies, the status text stays empty and the label shows
        // only the stage.
        if (isPreparing)
        {
            roundStatusText = StormLocalization.Get("ClubWar_Preparing");
        } else if(isFighting)
        {
            roundStatusText = StormLocalization.Get("ClubWar_Fighting");
        } else if (isAccounting)
        {
            roundStatusText = StormLocalization.Get("ClubWar_Accounting");
        }

        statusLabel.text = stageText + roundStatusText;

        // 倒计时
        countdownCtrl.Refresh();

        // 领取奖励按钮
        distributionBtn.SetActive(isAccounting);

        // 我的公会阵容按钮
        myFormationBtn.SetActive(isPreparing && isClubInMatch && msg.isEmbattle != 1);
        // The club formation button needs preparing and a club in the match; the personal
        // formation button also needs isEmbattle to be anything but 1.
        clubFormationBtn.SetActive(isPreparing && isClubInMatch);

        // 开始前状态
        preparingGroup.SetActive(isPreparing);

        // 战斗中状态
        fightingGroup.SetActive(isFighting);

        // 结算状态
        accountGroup.SetActive(isAccounting);

        if (isAccounting)
        {
            ClubFightGroupClubInfo winnerClubInfo = null;

            // The winner is the entry matching msg.clubId; if no entry matches, the SetData call
            // after this loop is skipped.
            for (int i = 0; i < msg.groupClubInfo.Count; i++)
            {
                if (msg.groupClubInfo[i].clubId == msg.clubId)
                {
                    winnerClubInfo = msg.groupClubInfo[i];
                    break;
                }
            }

            if (winnerClubInfo != null)
            {
                winnerNameCtrl.SetData(winnerClubInfo.clubName, winnerClubInfo.lv, winnerClubInfo.memberNum, winnerClubInfo.clubId == ClubDataCenter.clubInfo.id);
            }
            // The champion mark shows only when the whole war is finished, not merely when a round
            // is being settled.
            championMark.SetActive(msg.clubFightStatus == (int)EmClubWarStatus.Finished);
        }
    }

    public void OnClubWarDataReceivedFromSvr(params object[] args)
    {
        // Both update callbacks redraw the whole screen from cached data.
        SetData();
    }

    public void OnMemberListReceivedFromSvr(params object[] args)
    {
        SetData();
    }

    /// <summary>
    /// 帮助按钮点击事件
    /// </summary>
    public void OnHelpBtnClicked()
    {
        UIPanelManagerGlobal.instance.OpenPanel("Global/UIHelpPanel", StormLocalization.Get("ClubWar_Help"));
    }

    /// <summary>
    /// 贡献排行按钮点击事件
    /// </summary>
    public void OnContributionRankBtnClicked()
    {
        UIPanelManagerLocal.instance.OpenPanel("Club/ClubWarRankingPanel");
    }

    /// <summary>
    /// 商店按钮点击事件
    /// </summary>
    public void OnShopBtnClicked()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/CombineShopPanel", 7);
    }

    /// <summary>
    /// 预览比赛按钮点击事件
    /// </summary>
    public void OnQueryTheMatchBtnClicked()
    {
        ClubfightCGMessage.CG_Club_Fight_Match_Info();
    }

    /// <summary>
    /// 我的阵容按钮点击事件
    /// </summary>
    public void OnMyFormationBtnClicked()
    {
        bool inFormation = false;

        // The player counts as in the formation only if their roleKey appears in myClubMemberList;
        // otherwise a tip is shown and no panel opens.
        foreach (ClubFightMemberInfo memberInfo in ClubWarDataCenter.myClubMemberList)
        {
            if (memberInfo.Uid == RoleDataCenter.roleInfoData.roleInfoBean.roleKey)
            {
                inFormation = true;
                break;
            }
        }

        if (!inFormation)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("ClubWarMainPanel_YourAreNorInFormaton"));
            return;
        }

        UIPanelManagerLocal.instance.OpenPanel("City/FormationPanel", 1, true);
    }

    /// <summary>
    /// 本公会阵容按钮点击事件
    /// </summary>
    public void OnMyClubFormationBtnClicked()
    {
        // Acts only during a Preparing round and asks for the member details of entry 0; the reply
        // is handled outside this panel.
        if (ClubWarDataCenter.clubWarData.roundStatus == (int)EmClubWarRoundStatus.Preparing)
        {
            ClubfightCGMessage.CG_Club_Fight_Member_Detail_Info(0, ClubWarDataCenter.clubWarData.groupClubInfo[0].clubId);
        }
    }

    /// <summary>
    /// 敌方公会阵容按钮点击事件
    /// </summary>
    public void OnEnemyClubFormationBtnClicked()
    {
        // Also requires a second club entry before requesting the opponent's member details.
        if (ClubWarDataCenter.clubWarData.roundStatus == (int)EmClubWarRoundStatus.Preparing && ClubWarDataCenter.clubWarData.groupClubInfo.Count > 1)
        {
            ClubfightCGMessage.CG_Club_Fight_Member_Detail_Info(0, ClubWarDataCenter.clubWarData.groupClubInfo[1].clubId);
        }
    }

    /// <summary>
    /// 进入战场按钮点击事件
    /// </summary>
    public void OnEnterBattleFieldClicked()
    {
        // A match with one club shows a tip instead of the battlefield, and entry 0 must be the
        // player's club before the battle panel opens.
        if (ClubWarDataCenter.clubWarData.groupClubInfo.Count == 1)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("ClubWarMainPanel_YourAreLuckyDog"));
            return;
        }

        if (ClubWarDataCenter.clubWarData.groupClubInfo[0].clubId != ClubDataCenter.clubInfo.id)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("ClubWarMainPanel_YourClubHasNotTakeIn"));
            return;
        }

        UIPanelManagerLocal.instance.OpenPanel("Club/ClubWarMainBattlePanel");
    }

    /// <summary>
    /// 领取奖励按钮点击事件
    /// </summary>
    public void OnDistributionBtnClicked()
    {
        UIPanelManagerLocal.instance.OpenPanel("Club/ClubInfoPanel", 4);
    }
}
